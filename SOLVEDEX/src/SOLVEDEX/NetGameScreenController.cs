using System.Collections.Generic;
using UnityEngine;

namespace SOLVEDEX
{
    /// <summary>
    /// The online match: sends the local player's input and quick messages to the room and shows the
    /// state that InGameNetLogic predicts for the server's time.
    /// </summary>
    public class NetGameScreenController : ScreenControllerBase<NetGameScreenParams>
    {
        private readonly KeyboardInput _keyboardInput = new KeyboardInput();
        [SerializeField]
        private HUDController hudController;
        [SerializeField]
        private TouchControlsController touchControls;
        [SerializeField]
        private StatsDisplayController statsDisplay;

        private readonly List<BaseGameStateEvent> _stateEvents = new List<BaseGameStateEvent>();
        private NetLogic _netLogic;
        private GameRenderer gameRenderer;
        private int _localPlayerId;
        private int myKeys;

        protected override void Init()
        {
            _netLogic = ScreenParams.NetLogic;
            _localPlayerId = _netLogic.GetLocalPlayer().id;
            GameState baseState = _netLogic.GetBaseState();

            InGameMessagesHelper inGameMessagesHelper = new InGameMessagesHelper(AppController.Config);
            gameRenderer = GameRenderer.Create(transform, AppController, baseState, inGameMessagesHelper);

            touchControls.InitControls(AppController.UserSettings.ControlType, baseState);
            hudController.InitHUD(AppController, gameRenderer.CameraController, baseState, inGameMessagesHelper);
            hudController.OnSendMessage = SendMessage;
            hudController.OnDisconnectClicked += QuitMatchInTheMiddle;

            Debug.Log("Online game started!");
            gameRenderer.Render(baseState, _localPlayerId, null);
        }

        public override void Uninit()
        {
            hudController.OnDisconnectClicked -= QuitMatchInTheMiddle;
        }

        private void SendMessage(int messageId)
        {
            _netLogic.SendPlayerActionEvent(new PlayerMessageAction { messageId = messageId });
        }

        private void QuitMatchInTheMiddle()
        {
            _netLogic.Disconnect("quit in the middle of the match");
        }

        private void Update()
        {
            // NetLogic destroys itself when the room is left.
            if (_netLogic == null || !_netLogic.IsGameStarted())
            {
                return;
            }

            int keys = _keyboardInput.GetCurrentKeys() | touchControls.GetKeys();
            if (keys != myKeys)
            {
                myKeys = keys;
                _netLogic.SendPlayerActionEvent(new PlayerInputAction { input = keys });
            }

            int serverTime = _netLogic.ServerTime();
            GameState state = _netLogic.InGameNetLogic.GetStatePrediction(serverTime, _stateEvents);
            gameRenderer.Render(state, _localPlayerId, _stateEvents);
            hudController.Render(state);
            touchControls.Render(state);

            if (statsDisplay != null)
            {
                statsDisplay.ping = _netLogic.GetPing();
                statsDisplay.pingVariance = _netLogic.GetPingVariance();
                statsDisplay.predictionDistance = serverTime - _netLogic.GetBaseStateTime();
                statsDisplay.playersInRoom = _netLogic.LobbyLogic.NetPlayers.Count;
                statsDisplay.serverTime = serverTime;
            }
        }
    }
}
