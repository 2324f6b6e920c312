/*
 * Describes the offline match screen, which carries the bot players. It is a game screen that
 * clears the history on open and stops music on show.
 */
using System.Collections.Generic;

namespace SOLVEDEX
{
    public class OfflineGameScreenParams : ScreenParamsBase
    {
        OfflineGameScreenParams() { }

        public OfflineGameScreenParams(List<NetPlayer> bots)
        {
            Bots = bots;
            IsGameScreen = true;
            ClearScreenHistoryOnOpen = true;
            ScreenType = ScreenType.OfflineGameScreen;
        }

        /// <summary>
        /// The setter is public, so the bot list can be replaced after construction.
        /// </summary>
        public List<NetPlayer> Bots { get; set; }

        protected override bool IsRemoveMusic()
        {
            return true;
        }
    }
}
