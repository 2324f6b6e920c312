/*
 * Describes the main menu screen. Opening it clears the history. The main menu music is started
 * only if the manager's previous screen type is in a fixed list. That list holds the end-game,
 * lobby, tutorial and offline game screens, plus None, which is reported before any screen has
 * been replaced.
 */
namespace SOLVEDEX
{
    using System;
    using Minovo.Scripts.Context.Audio;

    public class MainScreenParams : ScreenParamsBase
    {
        /// <summary>
        /// Membership in this list is checked with Array.IndexOf. Adding a screen type here makes
        /// arriving at the main menu from it start the menu track.
        /// </summary>
        static readonly ScreenType[] TypesForPlayMusic =
        {
            ScreenType.TvtEndGameScreen,
            ScreenType.PvpEndGameScreen,
            ScreenType.DevModeLobbyScreen,
            ScreenType.OneVsOneLobbyScreen,
            ScreenType.PvpLobbyScreen,
            ScreenType.TutorialGameScreen,
            ScreenType.OfflineGameScreen,
            ScreenType.None,
        };

        public MainScreenParams()
        {
            ScreenType = ScreenType.MainScreen;
            ClearScreenHistoryOnOpen = true;
        }

        public override void OnStartShowing()
        {
            if (ShouldPlayMainMenuMusic())
            {
                MenuMusicContext.SendPlayMessage(MenuMusicContext.MenyType.MainMenu);
            }
        }

        /// <summary>
        /// The previous type is read when StartShow runs, which is before ScreensManager replaces
        /// its current screen. On the very first transitions it is None, which is listed, so the
        /// music plays.
        /// </summary>
        private static bool ShouldPlayMainMenuMusic()
        {
            var previousScreenType = AppController.ScreensManager.GetPreviousScreenType();
            return Array.IndexOf(TypesForPlayMusic, previousScreenType) != -1;
        }
    }
}
