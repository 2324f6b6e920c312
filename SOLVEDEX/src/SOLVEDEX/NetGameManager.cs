using Minovo.Core.Systems.RpcCommandManager;
using SOLVEDEX.PlayerGame.Commands;
using SOLVEDEX.Rpc.Match;
using UnityEngine;

namespace SOLVEDEX
{
    /// <summary>
    /// Runs one online match at a time: connects a NetLogic to a room and shows the lobby once the room is
    /// joined, shows the match when it starts, asks the server for the result when it ends and then shows the
    /// end screen. Leaving the room before the end goes back to the main screen.
    /// </summary>
    public class NetGameManager
    {
        private AppController _appController;
        private NetLogic _netLogic;
        private RPC.Match.OutMatchResult _matchResult;

        public void Init(AppController appController)
        {
            _appController = appController;
        }

        public void ConnectToRoomLobby(RoomOptions roomOptions)
        {
            CloseMatch();
            _netLogic = NetLogic.Create(_appController);
            _netLogic.ConnectedEvent += OnConnected;
            _netLogic.DisconnectedEvent += OnDisconnected;
            if (!_netLogic.Connect(roomOptions))
            {
                Debug.LogError("Could not reach the match server");
                CloseMatch();
                GoToMainScreen(false);
            }
        }

        public void StartOnlineMatch()
        {
            _matchResult = null;
            _appController.ScreensManager.ShowScreen(new NetGameScreenParams(_netLogic));
        }

        /// <summary>The match is over: asks the server for the result of the local player.</summary>
        public void ValidateOnlineMatch()
        {
            // A dev mode room plays a level of its own and has no room of the config.
            LevelManager levelManager = _appController.LevelManager;
            string roomId = levelManager.SelectedRoomConfig != null ? levelManager.SelectedRoomConfig.Uid : string.Empty;
            RpcCommands.Send<GetMatchResultCommand>(_netLogic.MatchId, roomId, levelManager.SelectedRoomSequenceId,
                    GameStateSerializer.GetGameStatsTestimony(_netLogic.GetBaseState()))
                .Done(command => _matchResult = command.GetDto().OutMatchResultResponse);
        }

        public void EndOnlineMatch()
        {
            GameState gameState = _netLogic.GetBaseState();
            CloseMatch();
            if (_matchResult == null)
            {
                Debug.LogError("No online match result received from the server");
                GoToMainScreen(true);
                return;
            }
            _appController.PlayerGameManager.UpdateCountersOnMatchEnd(gameState);
            _appController.ScreensManager.ShowScreen(new EndGameScreenParams(gameState, _matchResult));
            _matchResult = null;
        }

        private void OnConnected()
        {
            _appController.ScreensManager.ShowScreen(new LobbyScreenParams(_netLogic));
        }

        private void OnDisconnected()
        {
            bool matchStarted = _netLogic != null && _netLogic.IsGameStarted();
            _netLogic = null;
            _matchResult = null;
            GoToMainScreen(matchStarted);
        }

        /// <summary>A character rented for the match is given back once the match has been played or quit.</summary>
        private void GoToMainScreen(bool matchStarted)
        {
            if (matchStarted)
            {
                AppController.TriggerMessage(new PlayerGameManagerMessage(new RemoveRentedCharacter()));
            }
            _appController.ScreensManager.ShowScreen(new MainScreenParams());
        }

        /// <summary>Leaves the room without going anywhere: NetLogic disconnects when it is destroyed.</summary>
        private void CloseMatch()
        {
            if (_netLogic != null)
            {
                _netLogic.ConnectedEvent -= OnConnected;
                _netLogic.DisconnectedEvent -= OnDisconnected;
                Object.Destroy(_netLogic.gameObject);
            }
            _netLogic = null;
        }
    }
}
