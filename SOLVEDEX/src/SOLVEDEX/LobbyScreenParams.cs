/*
 * Describes the online lobby screen for a given NetLogic, deriving its screen type. Dev mode takes
 * priority. Otherwise the type comes from the room category the LevelManager reports as selected.
 * Opening it clears the history.
 */
namespace SOLVEDEX
{
    public class LobbyScreenParams : ScreenParamsBase
    {
        LobbyScreenParams() { }

        public LobbyScreenParams(NetLogic netLogic)
        {
            // With a null netLogic nothing below runs: ScreenType keeps its default value and
            // ClearScreenHistoryOnOpen stays false.
            if (netLogic == null) return;

            ClearScreenHistoryOnOpen = true;
            NetLogic = netLogic;
            InitScreenType();
        }

        public NetLogic NetLogic { get; private set; }

        private void InitScreenType()
        {
            if (NetLogic != null && NetLogic.IsDevMode)
            {
                ScreenType = ScreenType.DevModeLobbyScreen;
                return;
            }
            // Each category maps to its own lobby type. A category not listed here leaves
            // ScreenType unchanged.
            switch (AppController.LevelManager.GetSelectedRoomCategory())
            {
                case GameCategory.OneVsOne:
                    ScreenType = ScreenType.OneVsOneLobbyScreen;
                    break;
                case GameCategory.PlayerVsPlayer:
                    ScreenType = ScreenType.PvpLobbyScreen;
                    break;
                case GameCategory.TeamVsTeam:
                    ScreenType = ScreenType.TvtLobbyScreen;
                    break;
            }
        }
    }
}
