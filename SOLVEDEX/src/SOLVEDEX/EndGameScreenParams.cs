/*
 * Describes the end-of-match screen, which carries the final game state and match result. The
 * screen type, TvT or PvP, is chosen from the game mode. Opening it clears the history, and it is
 * never pushed onto history when another screen replaces it. StartShow first stops all audio
 * including music, then OnStartShowing starts the main menu music, so the menu track is the one
 * left playing.
 */
using Minovo.Scripts.Context.Audio;
using RPC;
using Match = RPC.Match;

namespace SOLVEDEX
{
    public class EndGameScreenParams : ScreenParamsBase
    {
        /// <summary>
        /// The private parameterless constructor means outside code must supply a state and a
        /// result.
        /// </summary>
        EndGameScreenParams() { }

        public EndGameScreenParams(GameState gameState, Match.OutMatchResult matchResult)
        {
            ClearScreenHistoryOnOpen = true;
            // Leaving this screen therefore does not push it, so the back button can never return
            // to a finished match.
            isTrackedInHistory = false;
            GameState = gameState;
            MatchResult = matchResult;

            var gameMode = gameState.gameMode.GetGameMode();
            // For example, a TvT mode maps to TvtEndGameScreen, and any other mode maps to
            // PvpEndGameScreen.
            ScreenType = gameMode.IsTvT()
                ? ScreenType.TvtEndGameScreen
                : ScreenType.PvpEndGameScreen;
        }

        public GameState GameState { get; private set; }

        public Match.OutMatchResult MatchResult { get; private set; }

        protected override bool IsRemoveMusic()
        {
            return true;
        }

        public override void OnStartShowing()
        {
            MenuMusicContext.SendPlayMessage(MenuMusicContext.MenyType.MainMenu);
        }
    }
}
