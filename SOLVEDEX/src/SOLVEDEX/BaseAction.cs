/*
 * Defines a serializable game action whose concrete type is written as a one-byte id, and a screen
 * controller that runs a single-player match locally. Action ids come from registration order, so
 * the code that writes and the code that reads must register the same types in the same order. The
 * controller builds a GameState from config and the offline level, then adds the local player and
 * bots. Each frame it merges keyboard and touch input into a PlayerInputAction, advances time and
 * renders. After the game ends it asks the server for the match result, waits out the end
 * transition, and then shows the end screen or returns to the main screen.
 */
using System;
using System.Collections.Generic;		//  List<>
using SOLVEDEX.AI;
using MinoVo;
using UnityEngine;

namespace SOLVEDEX
{
    /// <summary>
    /// Subclasses need a public parameterless constructor, because ReadAction creates them with
    /// Activator.CreateInstance before calling Read.
    /// </summary>
    public abstract class BaseAction
    {
        public int senderId;
        public int scheduledTime;

        /// <summary>
        /// Two-way maps between action type and id. They are created lazily by RegisterAction and
        /// always updated together.
        /// </summary>
        private static Dictionary<Type, int> _actionToIdMap;
        private static Dictionary<int, Type> _idToActionMap;

        /// <summary>
        /// Registration order fixes the ids: PlayerInputAction is 0, PlayerMessageAction is 1 and
        /// NopAction is 2. Reordering these calls changes the byte that WriteAction emits for each
        /// type.
        /// </summary>
        static BaseAction()
        {
            RegisterAction(typeof(PlayerInputAction));
            RegisterAction(typeof(PlayerMessageAction));
            RegisterAction(typeof(NopAction));
        }

        public abstract void Apply(GameState state);

        public abstract void Read(InBuffer data);

        public abstract void Write(OutBuffer data);

        /// <summary>
        /// Reads one byte as the id, creates the mapped type and lets the new object read its own
        /// fields. An id that was never registered throws KeyNotFoundException from the dictionary
        /// lookup.
        /// </summary>
        public static BaseAction ReadAction(InBuffer data)
        {
            int actionId = data.ReadUInt8();
            var action = (BaseAction)Activator.CreateInstance(_idToActionMap[actionId]);
            action.Read(data);
            return action;
        }

        public static void WriteAction(BaseAction action, OutBuffer data)
        {
            // The id is narrowed to a byte, so only ids 0 to 255 round-trip. An unregistered type
            // throws KeyNotFoundException.
            data.WriteByte((byte)_actionToIdMap[action.GetType()]);
            action.Write(data);
        }

        /// <summary>
        /// Any call from outside triggers the static constructor first, so externally registered
        /// types get ids after the three built-in ones.
        /// </summary>
        public static void RegisterAction(Type actionType)
        {
            if (_actionToIdMap == null)
            {
                _actionToIdMap = new Dictionary<Type, int>();
                _idToActionMap = new Dictionary<int, Type>();
            }

            // The next id is the current count, giving 0, 1, 2 in call order. Registering the same
            // type twice throws ArgumentException from Add.
            var actionId = _actionToIdMap.Count;
            _actionToIdMap.Add(actionType, actionId);
            _idToActionMap.Add(actionId, actionType);
        }
    }

    /// <summary>
    /// Init builds the match and Update drives it frame by frame. The end of the match goes through
    /// EndOfflineMatch, or back to the main screen after a quit.
    /// </summary>
    public class OfflineGameScreenController : ScreenControllerBase<OfflineGameScreenParams>
    {
        private readonly KeyboardInput _keyboardInput = new KeyboardInput();
        [SerializeField]
        private HUDController hudController;
        [SerializeField]
        private TouchControlsController touchControls;

        private GameState _gameState;
        private NetPlayer _localNetPlayer;

        /// <summary>
        /// Last combined key bitmask that was applied. A new PlayerInputAction is built only when
        /// the current mask differs from it.
        /// </summary>
        private int myKeys;

        private GameRenderer gameRenderer;

        /// <summary>
        /// Seconds since the game ended. It is 0 while the game runs and -1 once the end has been
        /// handled, which makes Update return early.
        /// </summary>
        public float _gameEndedTime;

        /// <summary>
        /// Set only after a mid-match quit has been answered by the server. It ends the match on
        /// the next Update, without waiting for timeToEnd.
        /// </summary>
        private bool forceEnd = false;
        
        /// <summary>
        /// Length of the end transition, taken from the game state's event. It stays 0 if that
        /// event has not fired, so the match then ends on the frame after GameEnded.
        /// </summary>
        private float timeToEnd;

        protected override void Init()
        {
            AppController.PlayerGameManager.DisableSaving = true;
            UserSettings settings = AppController.UserSettings;
            IConfig config = AppController.Config;
            
            // Init constants
            Player.Constants playerConstants = new Player.Constants();
            // Each constants object keeps its defaults when the "default" config entry is missing.
            var playerConstantsConfig = config.GetFromDictionary<PBConfig.PlayerConstantsConfig>("default");
            if (playerConstantsConfig != null)
            {
                playerConstants.ParseFromProtobuf(playerConstantsConfig);
            }

            PowerUpConstants powerUpConstants = new PowerUpConstants();
            var powerUpsConfig = config.GetFromDictionary<PBConfig.PowerUpsConfig>("default");
            if (powerUpsConfig != null)
            {
                powerUpConstants.ParseFromProtobuf(powerUpsConfig);
            }

            TileConstants tileConstants = new TileConstants();
            var tilesConfig = config.GetFromDictionary<PBConfig.TilesConfig>("default");
            if (tilesConfig != null)
            {
                tileConstants.ParseFromProtobuf(tilesConfig);
            }

            _gameState = new GameState
            {
                tilemap = AppController.LevelManager.LoadOfflineLevel(),
                eventList = new List<BaseGameStateEvent>(),
                playerConstants = playerConstants,
                powerUpConstants = powerUpConstants,
                tileConstants = tileConstants
            };

            // Subscribed before the game starts, so the transition length is captured whenever the
            // game ends. The handler unsubscribes itself after the first call.
            _gameState.OnGameEndTransitionStartEvent += GameEndTransitionStart;
            
            _localNetPlayer = NetHelper.ToOfflineLocalNetPlayer(AppController);
            var player = new Player(_localNetPlayer, true);
            _gameState.players.Add(player);

            // Graphs are built from the loaded tilemap before any bot is created.
            AppController.AIManager.BuildGraphs(_gameState.tilemap);

            var bots = ScreenParams.Bots;
            foreach (var bot in bots)
            {
                var pawnBotParams = new SmartBotParams()
                {
                    AiManager = AppController.AIManager,
                    GameMode = _gameState.tilemap.gameMode,
                    NetPlayer = bot,
                };
                _gameState.AddSmartBotPlayer(pawnBotParams);
            }

            InGameMessagesHelper inGameMessagesHelper = new InGameMessagesHelper(config);
            gameRenderer = GameRenderer.Create(transform, AppController, _gameState, inGameMessagesHelper);

            // The first argument is the unscaled time in milliseconds; for example, 12.5 s becomes
            // 12500.
            _gameState.Init((uint)(Time.unscaledTime * 1000), config, 0, true);

            //Set items for player
            var playerGame = AppController.PlayerGameManager.GetPlayerGame();
            var items = config.Get<PBConfig.EquipmentItemConfig>();

            
            // Equipment is applied only after _gameState.Init. The player's power-up states are
            // then reset, and the equippable items are cleared from the player game.
            foreach (var item in playerGame.Equipment)
            {
                var itemConfig = items[item.Uid] as PBConfig.EquipmentItemConfig;
                player.SetItem(itemConfig, _gameState);
            }

            player.ResetPowerUpStates();
            playerGame.ClearEquippableItems();
            


            touchControls.InitControls(settings.ControlType, _gameState);
            hudController.InitHUD(AppController, gameRenderer.CameraController, _gameState,
                inGameMessagesHelper);
            hudController.OnSendMessage = SendMessage;
            hudController.OnDisconnectClicked += QuitMatchInTheMiddle;

            Debug.Log("Game started!");
            // Renders once before the first Update, with the events produced by Init.
            gameRenderer.Render(_gameState, 0, _gameState.eventList);
        }

        public override void Uninit()
        {
            // Only the disconnect handler is removed here. OnSendMessage was set by plain
            // assignment, and the game-end handler removes itself.
            hudController.OnDisconnectClicked -= QuitMatchInTheMiddle;
        }

        private void GameEndTransitionStart(float time)
        {
            timeToEnd = time;
            _gameState.OnGameEndTransitionStartEvent -= GameEndTransitionStart;
        }

        private void SendMessage(int messageId)
        {
            // Index 0 is the local player, because Init adds it before any bot.
            var player = _gameState.players[0];
            player.DispatchMessage(messageId);
        }

        void OnDestroy()
        {
            Time.timeScale = 1;
        }

        private void Update()
        {
            if (_gameState == null)
                return;

            // A negative value means this match's end has already been handled.
            if (_gameEndedTime < 0)
                return;

            // Example: with timeToEnd at 2 s, the match ends on the first frame where more than 2
            // s have passed since GameEnded became true. A forced end skips that wait.
            if (_gameEndedTime > timeToEnd || forceEnd)
            {
                _gameEndedTime = -1; 
                // A disconnected local player, which is set only by a mid-match quit, skips the
                // end screen. The rented character is removed and the main screen is shown.
                if (_localNetPlayer.disconnected)
                {
                    SOLVEDEX.AppController.TriggerMessage(new SOLVEDEX.PlayerGame.Commands.PlayerGameManagerMessage(
                        new SOLVEDEX.PlayerGame.Commands.RemoveRentedCharacter()));
                    SOLVEDEX.AppController.TriggerMessage(new ScreensManagerMessage(new ShowScreen(new MainScreenParams())));
                }
                else
                {
                    EndOfflineMatch();
                }
                // With the state cleared, every later Update returns at the first check.
                _gameState = null; 
                
                return;
            }

            CheckForCheat();
            
            // since it's a single player game, apply button state changes at any time, no need to wait for frame event
            var keys = _keyboardInput.GetCurrentKeys();
            // The keyboard and touch bitmasks are merged with OR, so a key held on either source
            // counts as pressed.
            keys |= touchControls.GetKeys();

            // Input is applied to the state straight away rather than queued, and only when the
            // combined mask changes.
            if (keys != myKeys)
            {
                myKeys = keys;
                PlayerInputAction action = new PlayerInputAction();
                action.input = myKeys;
                action.Apply(_gameState);
            }

            // Events are cleared before advancing time, so the renderer and HUD see only the
            // events from this frame.
            _gameState.eventList.Clear();
            _gameState.OfflineAdvanceTime(Time.deltaTime);
            if (gameRenderer != null)
            {
                gameRenderer.Render(_gameState, 0, _gameState.eventList);
            }

            if (hudController != null)
            {
                hudController.Render(_gameState);
            }

            if (touchControls != null)
            {
                touchControls.Render(_gameState);
            }

            if (_gameState.GameEnded)
            {
                // _gameEndedTime is exactly 0 only on the first frame after the game ends, because
                // it is incremented right after this check. The result request is therefore sent
                // once.
                if (_gameEndedTime.Equals(0f))
                {
                    ValidateOfflineMatch();
                }

                _gameEndedTime += Time.deltaTime;
            }
        }

        /// <summary>
        /// The request does not block. Its result is cached for EndOfflineMatch; if it has not
        /// arrived when the transition finishes, EndOfflineMatch falls back to the main screen.
        /// </summary>
        private void ValidateOfflineMatch()
        {
            var promise = GetResult(false);

            promise.Done(cmd =>
            {
                _cachedMatchResult = cmd.GetDto().OutMatchResultResponse;
            });
        }
        
        /// <summary>
        /// forceEnd and disconnected are set only once the server replies, so the next Update ends
        /// the match through the disconnected branch.
        /// </summary>
        private void QuitMatchInTheMiddle()
        {
            var promise = GetResult(true);

            promise.Done(cmd =>
            {
                forceEnd = _localNetPlayer.disconnected = true;
            });
        }

        /// <summary>
        /// Sends the level uid, the room sequence id, the played seconds, the quit flag and the
        /// game stats. For fractional durations, Convert.ToInt32 rounds halves to even, so 61.5
        /// gives 62 and 62.5 gives 62.
        /// </summary>
        private RSG.IPromise<Rpc.Match.GetOfflineMatchResultCommand> GetResult(bool quitInTheMiddle)
        {
            var levelConfigUid = AppController.LevelManager.SelectedRoomConfig.Uid;
            var levelConfig = levelConfigUid;
            var playedSeconds = Convert.ToInt32(_gameState.Duration);
            var gameStatsMessage = GameStateSerializer.GetGameStatsTestimony(_gameState);
            
            return Minovo.Core.Systems.RpcCommandManager.RpcCommands.Send<Rpc.Match.GetOfflineMatchResultCommand>(levelConfig,
                AppController.LevelManager.SelectedRoomSequenceId, playedSeconds, quitInTheMiddle, gameStatsMessage);       
        }
        
        private void EndOfflineMatch()
        {
            // Since match results are already cached we can roll back immediately to main screen 
            if (_cachedMatchResult == null)
            {
                SOLVEDEX.AppController.TriggerMessage(new SOLVEDEX.PlayerGame.Commands.PlayerGameManagerMessage(
                    new SOLVEDEX.PlayerGame.Commands.RemoveRentedCharacter()));
                SOLVEDEX.AppController.TriggerMessage(new ScreensManagerMessage(new ShowScreen(new MainScreenParams())));
                Debug.LogErrorFormat("No match result recieved from grimes");
                return;
            }
            // Counters are updated and the end screen shown only when a cached result exists. The
            // cache is then cleared so the result is not reused by a later match.
            AppController.PlayerGameManager.UpdateCountersOnMatchEnd(_gameState);
            AppController.ScreensManager.ShowScreen(new EndGameScreenParams(_gameState, _cachedMatchResult));
            _cachedMatchResult = null;
        }

        /// <summary>
        /// Filled asynchronously by ValidateOfflineMatch's callback and read by EndOfflineMatch.
        /// </summary>
        private RPC.Match.OutMatchResult _cachedMatchResult = null;

        /// <summary>
        /// Shortcuts that work only in debug builds, while Shift is held with Ctrl or Command. T
        /// ends the match with -1 as the first argument. W gives the local player three kills and
        /// three score points, then ends the match with that player's OwnerId.
        /// </summary>
        private void CheckForCheat()
        {
            if (AppDefinesConverter.SolvedexDebug)
            {
                if (Input.GetKey(KeyCode.LeftShift) &&
                    (Input.GetKey(KeyCode.LeftControl) || Input.GetKey(KeyCode.LeftCommand)))
                {
                    if (Input.GetKeyDown(KeyCode.T))
                    {
                        //Complete the match immediately
                        _gameState.EndGame(-1, 1f);
                    }
                }

                if (Input.GetKey(KeyCode.LeftShift) &&
                    (Input.GetKey(KeyCode.LeftControl) || Input.GetKey(KeyCode.LeftCommand)))
                {
                    if (Input.GetKeyDown(KeyCode.W))
                    {
                        //Win the match immediately
                        var player = _gameState.GetLocalPlayer();
                        player.IncrementKills();
                        player.IncrementKills();
                        player.IncrementKills();
                        player.IncrementScore();
                        player.IncrementScore();
                        player.IncrementScore();

                        _gameState.EndGame(player.OwnerId, 1f);
                    }
                }
            }
        }
    }
}
