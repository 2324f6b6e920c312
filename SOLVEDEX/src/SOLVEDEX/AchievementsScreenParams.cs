/*
 * Describes the achievements screen, which carries no data beyond its screen type.
 */
namespace SOLVEDEX
{
    public class AchievementsScreenParams : ScreenParamsBase
    {
        public AchievementsScreenParams()
        {
            ScreenType = ScreenType.AchievementsScreen;
        }
    }
}
