/*
 * Describes the rankings screen, which has no extra data.
 */
namespace SOLVEDEX
{
    public class RankingsScreenParams : ScreenParamsBase
    {
        public RankingsScreenParams()
        {
            ScreenType = ScreenType.RankingsScreen;
        }
    }
}
