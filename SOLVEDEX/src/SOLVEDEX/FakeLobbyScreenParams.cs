/*
 * Describes the scripted pre-match lobby that shows the local player with bot players. The screen
 * type follows the bot count: one bot or none gives the one-vs-one layout, and two or more give
 * the PvP layout. The start callback is not a constructor argument; it is attached later through
 * SetCallback.
 */
namespace SOLVEDEX
{
    using System;
    using System.Collections.Generic;

    public class FakeLobbyScreenParams : ScreenParamsBase
    {
        // ReSharper disable once SuggestBaseTypeForParameter
        public FakeLobbyScreenParams(NetPlayer localPlayer, IList<NetPlayer> botPlayers, bool isTutorialLobby)
        {
            LocalPlayer = localPlayer;
            BotPlayers = botPlayers;
            IsTutorialLobby = isTutorialLobby;
            ClearScreenHistoryOnOpen = true;

            // The tutorial passes a one-bot list, so it resolves to OneVsOneFakeLobbyScreen. Three
            // bots would resolve to PvpFakeLobbyScreen.
            ScreenType = (botPlayers.Count <= 1) ? ScreenType.OneVsOneFakeLobbyScreen : ScreenType.PvpFakeLobbyScreen;
        }

        public NetPlayer LocalPlayer { get; private set; }

        public IList<NetPlayer> BotPlayers { get; private set; }

        public Action StartGameCallback { get; private set; }

        public bool IsTutorialLobby { get; private set; }

        /// <summary>
        /// In the tutorial flow this runs after the lobby controller's Setup, so the callback is
        /// still null during that controller's Init.
        /// </summary>
        public void SetCallback(Action callback)
        {
            StartGameCallback = callback;
        }
    }
}
