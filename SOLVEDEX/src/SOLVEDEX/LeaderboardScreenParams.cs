/*
 * Describes the leaderboard screen, which has no extra data.
 */
namespace SOLVEDEX
{
    public class LeaderboardScreenParams : ScreenParamsBase
    {
        public LeaderboardScreenParams()
        {
            ScreenType = ScreenType.LeaderboardScreen;
        }
    }
}
