/*
 * Describes the online match screen, which carries the NetLogic driving it. As a game screen it
 * turns off the UI camera, clears the history and stops music on show.
 */
namespace SOLVEDEX
{
    public class NetGameScreenParams : ScreenParamsBase
    {
        /// <summary>
        /// The private constructor forces callers to supply a NetLogic.
        /// </summary>
        NetGameScreenParams() { }

        public NetGameScreenParams(NetLogic netLogic)
        {
            NetLogic = netLogic;
            IsGameScreen = true;
            ClearScreenHistoryOnOpen = true;
            ScreenType = ScreenType.NetGameScreen;
        }

        public NetLogic NetLogic { get; private set; }

        protected override bool IsRemoveMusic()
        {
            return true;
        }
    }
}
