/*
 * Classifies screen types into groups. IsGameplayScreen covers the match screens together with
 * their end screens. This differs from the IsGameScreen flag: the end screens are included here,
 * while AiLabGameScreen is not.
 */
namespace SOLVEDEX
{
    public static class ScreenTypeExtensions
    {
        public static bool IsGameplayScreen(this ScreenType screenType)
        {
            return screenType == ScreenType.NetGameScreen ||
                   screenType == ScreenType.OfflineGameScreen ||
                   screenType == ScreenType.TvtEndGameScreen ||
                   screenType == ScreenType.PvpEndGameScreen ||
                   screenType == ScreenType.TutorialGameScreen ||
                   screenType == ScreenType.TutorialEndScreen;
        }

        /// <summary>
        /// Only the two match result screens count here; TutorialEndScreen does not.
        /// </summary>
        public static bool IsEndGameScreen(this ScreenType screenType)
        {
            return screenType == ScreenType.PvpEndGameScreen ||
                   screenType == ScreenType.TvtEndGameScreen;
        }
    }
}
