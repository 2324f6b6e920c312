/*
 * Runs the offline tutorial match: it builds a local game state, drives it frame by frame, and
 * scripts a chain of tutorial steps over it. Init creates the state from the first tutorial level,
 * adds one bot, sets up rendering, HUD and touch controls, and registers the steps. When step 4
 * ends, the first bot is disconnected. When the player confirms the popup, the second level is
 * loaded and a second bot joins through a fake lobby prefab created in place, without going
 * through ScreensManager. Finishing the tutorial ends the game, and Update then opens
 * TutorialEndScreen after the end transition time has passed.
 */
namespace SOLVEDEX
{
    using SOLVEDEX.AI;
    using PBConfig;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using UnityEngine;

    public class TutorialGameScreenController : ScreenControllerBase<TutorialGameScreenParams>
    {
        [SerializeField] private HUDController hudController;
        [SerializeField] private TutorialController tutorialController;
        [SerializeField] private TouchControlsController touchControls;

        /// <summary>
        /// _myKeys holds the last input bitmask sent to the game state, so that only changes are
        /// applied.
        /// </summary>
        private readonly KeyboardInput _keyboardInput = new KeyboardInput();
        private GameState _gameState;
        private int _myKeys;
        private GameRenderer _gameRenderer;
        /// <summary>
        /// _gameEndedTime accumulates unscaled seconds after the game ends. It is set to
        /// float.MaxValue when disconnect is clicked, which forces the end screen on the next
        /// unpaused frame.
        /// </summary>
        private float _gameEndedTime;
        private bool _tutorialStarted;

        private Player _localPlayer;
        /// <summary>
        /// _timeToEndGame is supplied by the game state's end-transition event, and stays 0 if that
        /// event never fires.
        /// </summary>
        private float _timeToEndGame;
        /// <summary>
        /// _pause is true while the fake lobby is up; it freezes simulation, input and rendering in
        /// Update.
        /// </summary>
        private bool _pause;

        /// <summary>
        /// This adds a smart bot with the given id at the position of the trigger whose TriggerId
        /// matches triggerToSpawnOn. It returns the bot's NetPlayer for use by the lobby and the
        /// speech bubble. The level must contain that trigger, because First throws when none
        /// matches.
        /// </summary>
        private NetPlayer AddBot(int id, int triggerToSpawnOn, string tag = null)
        {
            var botName = AppController.LocalizationManager.getLocalizedText("DEFAULT_BOT_NAME");
            var botPlayer = NetHelper.DefaultBotNetPlayer(id);
            // The bot's character always differs from the local player's: a local "onion" gets
            // "mrt", and any other character gets "onion".
            botPlayer.characterUid = this._localPlayer.CharacterUid == "onion" ? "mrt" : "onion";
            botPlayer.nickname = botName;

            var smartBotParams = new SmartBotParams
            {
                AiManager = AppController.AIManager,
                GameMode = _gameState.tilemap.gameMode,
                NetPlayer = botPlayer,
                Tag = tag
            };

            var bot = _gameState.AddSmartBotPlayer(smartBotParams);
            bot.coloridx = 1;
            bot.direction = -1;
            // The renderer subscribes again to the state, which now holds the new bot.
            _gameRenderer.SubscribeToBaseState(_gameState);

            var spawnTrigger = _gameState.objects.OfType<Trigger>().First(trigger => trigger.TriggerId == triggerToSpawnOn);
            var pos = spawnTrigger.pos;
            // InitialSpawn runs first, and its position is then overwritten with the trigger's
            // position. Both timers are then set to -1 rather than keeping what InitialSpawn set.
            bot.InitialSpawn(_gameState);
            bot.pos = pos;
            bot.invisibilityTimer = -1f;
            bot.InvulnerabilityTimer = -1f;
            return botPlayer;
        }

        protected override void Init()
        {
            // An empty skin is replaced with the default character before the local net player is
            // built from the profile.
            if (string.IsNullOrEmpty(AppController.AccountManager.JKOProfile.skin))
            {
                AppController.AccountManager.JKOProfile.skin = CharacterKeyConstants.DefaultCharacterUid;
            }

            // Default player constants are used unless the config holds a "default" entry, which
            // replaces them.
            var playerConstants = new Player.Constants();
            var playerConstantsConfig = AppController.Config.GetFromDictionary<PlayerConstantsConfig>("default");
            if (playerConstantsConfig != null)
            {
                playerConstants.ParseFromProtobuf(playerConstantsConfig);
            }

            _gameState = new GameState
            {
                eventList = new List<BaseGameStateEvent>(),
                playerConstants = playerConstants,
                scoresToWin = int.MaxValue,
                tilemap = TileMap.Parse(ScreenParams.TutorialLevelTexts[0], GameMode.Tutorial)
            };
            // The handler unsubscribes itself after its first call, so only the first transition
            // time is kept.
            _gameState.OnGameEndTransitionStartEvent += OnGameEndTransitionStart;

            var localNetPlayer = NetHelper.ToOfflineLocalNetPlayer(AppController);

            // The local player must be in the players list before Init is called on the state.
            _localPlayer = new Player(localNetPlayer, true);
            _localPlayer.timeSinceDead = 0;
            _gameState.players.Add(_localPlayer);

            // The seed is the unscaled time in milliseconds; for example, 12.345 s becomes 12345.
            _gameState.Init((uint)(Time.unscaledTime * 1000), AppController.Config, 0, true);
            _gameState.SetInitialPauseLength(0);

            // Navigation graphs are built for the current tilemap before any bot is added. Step 4
            // rebuilds them when the level changes.
            AppController.AIManager.BuildGraphs(_gameState.tilemap);
            _gameRenderer = GameRenderer.Create(transform, AppController, _gameState);
            _gameRenderer.Render(_gameState, 0, _gameState.eventList);
            Debug.Log("Game started!");

            touchControls.InitControls(AppController.UserSettings.ControlType, _gameState);

            // This is the first bot, with id 1, spawned on trigger 3 and tagged "FROZEN". Step 4
            // later disconnects it as smartBots[0].
            AddBot(1, 3, "FROZEN");
            var messagesHelper = new InGameMessagesHelper(AppController.Config);
            hudController.InitHUD(AppController, _gameRenderer.CameraController, _gameState, messagesHelper);
            // The info panel stays hidden until the fake lobby closes during the second level.
            hudController.SetInfoPanelActive(false);
            // Clicking disconnect makes Update leave for the end screen on its next unpaused
            // frame.
            hudController.OnDisconnectClicked += () =>
            {
                _gameEndedTime = float.MaxValue;
            };

            // The step is done once the player overlaps trigger 0.
            this.tutorialController.AddStep("TUTORIAL_STEP1_TITLE", 1, "TUTORIAL_STEP1_DESC")
                .SetHighlight(TutorialStep.HighlightPostion.RightButton)
                .TaskFor(this._localPlayer, p => p.overlappedTriggerId == 0);

            // This step starts on trigger 0 and waits one second. The player stays paused from
            // entering the step until InputState(1) is true, and exiting unpauses them.
            this.tutorialController.AddStep("TUTORIAL_STEP2_TITLE", 2, "TUTORIAL_STEP2_DESC")
                .SetHighlight(TutorialStep.HighlightPostion.JumpButton)
                .EnterCondition(() => this._localPlayer.overlappedTriggerId == 0)
                .WaitAfterEnter(1f)
                .TaskFor(this._localPlayer, p => p.InputState(1))
                .OnStepEnter(() => { this._localPlayer.paused = true; })
                .OnStepExit(() => { this._localPlayer.paused = false; });

            // This repeats the pattern of step 2 on trigger 1, with a short double-pulse
            // highlight.
            this.tutorialController.AddStep("TUTORIAL_STEP3_TITLE", 3, "TUTORIAL_STEP3_DESC")
                .SetHighlight(TutorialStep.HighlightPostion.JumpButton)
                .SetHighlightDuration(0.25f)
                .SetHighlightPulse(TutorialStep.HighlightPulse.Double)
                .EnterCondition(() => this._localPlayer.overlappedTriggerId == 1)
                .WaitAfterEnter(1f)
                .TaskFor(this._localPlayer, p => p.InputState(1))
                .OnStepEnter(() => { this._localPlayer.paused = true; })
                .OnStepExit(() => { this._localPlayer.paused = false; });

            // This step starts on trigger 2 and is done once the player has scored. Its exit
            // callback switches to the second level.
            this.tutorialController.AddStep("TUTORIAL_STEP4_TITLE", 4, "TUTORIAL_STEP4_DESC")
                .SetHighlight(TutorialStep.HighlightPostion.JumpButton)
                .SetHighlightDuration(0.25f)
                .TaskFor(this._localPlayer, p => p.PlayerStats.score > 0, true)
                .EnterCondition(() => this._localPlayer.overlappedTriggerId == 2)
                .OnStepExit(() =>
                {
                    // The first bot is disconnected before the popup, so it plays no part in the
                    // second level.
                    var firstBot = this._gameState.smartBots[0];
                    firstBot.Player.Disconnect(this._gameState);
                    this.AppController.PopupManager.ShowSingleButtonPopup("TUTORIAL_FIRST_LEVEL_FINISHED_POPUP_TITLE", "TUTORIAL_FIRST_LEVEL_FINISHED_POPUP_DESC", "PLAY_UPPER", (tutorialEndIdx) =>
                    {
                        // The second level is index 1 of the tutorial texts, so the list needs at
                        // least two entries.
                        var tilemap = TileMap.Parse(ScreenParams.TutorialLevelTexts[1], GameMode.Tutorial);
                        this._gameState.ChangeTilemap(tilemap);
                        this.AppController.AIManager.BuildGraphs(tilemap);
                        this._gameRenderer.CameraController.ForceSetPosition(this._localPlayer.pos);

                        // The second bot has id 2, spawns on trigger 3 with no tag, and is added
                        // after the tilemap and graphs have been replaced.
                        var secondBotNetPlayer = AddBot(2, 3);
                        this._localPlayer.InvulnerabilityTimer *= 2;
                        // Simulation pauses and the HUD hides while the fake lobby is on top.
                        this._pause = true;
                        hudController.gameObject.SetActive(false);

                        var fakeLobbyParams = new FakeLobbyScreenParams(localNetPlayer, new List<NetPlayer> { secondBotNetPlayer }, true);
                        // The lobby is instantiated and set up directly, so the tutorial screen
                        // stays live underneath. With one bot, the prefab path is
                        // "Screens/OneVsOneFakeLobbyScreen".
                        var fakeLobby = CreateFakeLobbyScreen(fakeLobbyParams);
                        fakeLobby.Setup(AppController, fakeLobbyParams);
                        // When the lobby's start callback runs, simulation resumes and the lobby
                        // object is destroyed a quarter second later.
                        fakeLobbyParams.SetCallback(() =>
                        {
                            this._pause = false;
                            Destroy(fakeLobby.gameObject, 0.25f);
                        });
                        // Once the lobby is destroyed, the HUD and info panel return, rebuilt for
                        // the new player list, and a speech bubble is attached to the second bot's
                        // panel.
                        fakeLobby.OnFakeLobbyDestroy = () =>
                        {
                            hudController.ReinitInfoPanel(_gameState);
                            hudController.gameObject.SetActive(true);
                            hudController.SetInfoPanelActive(true);

                            CreateFakeSpeechBubble(secondBotNetPlayer.id);
                        };
                    });
                });

            // This step starts once more than two players are in the state, and is done when the
            // score exceeds 3. On exit it disconnects every smart bot and turns off the HUD's exit
            // button.
            this.tutorialController.AddStep(null, 5, null)
                .TaskFor(this._localPlayer, p => p.PlayerStats.score > 3, true)
                .EnterCondition(() => this._gameState.players.Count > 2)
                .OnStepExit(() => { this._gameState.smartBots.ForEach(bot => bot.Player.Disconnect(_gameState)); hudController.TurnOffExitButton(); });

            // This step only waits 3 seconds before exiting, which delays the tutorial end.
            this.tutorialController.AddStep(null, 6, null).WaitBeforeExit(3f);

            // After the finished popup is confirmed, EndGame is called. That lets Update count
            // time while the game has ended and then open TutorialEndScreen.
            this.tutorialController.OnTutorialEnd(() =>
            {
                this.AppController.PopupManager.ShowTutorialFinishedPopup(() =>
                {
                    this._gameState.EndGame(-1, 0.009999999776482582d);
                });
            });

            this.tutorialController.StartTutorial();

            this._tutorialStarted = true;
        }

        /// <summary>
        /// The tutorial is stopped when ScreensManager tears this screen down.
        /// </summary>
        public override void Uninit()
        {
            this.tutorialController.StopTutorial();
        }

        /// <summary>
        /// The prefab is parented under the player's info panel so that the bubble follows that
        /// panel. Its text component is returned, and the current caller ignores it.
        /// </summary>
        private LocalizedTextPro CreateFakeSpeechBubble(int playerId)
        {
            var rt = hudController.PlayersInfoPanel.GetPlayerInfoPanelTransform(playerId);
            var speechBubblePrefab = Resources.Load<GameObject>("ExpandedSpeechBubble");
            var speechBubbleGO = Instantiate(speechBubblePrefab, rt, false);

            return speechBubbleGO.GetComponentInChildren<LocalizedTextPro>();
        }

        /// <summary>
        /// The prefab is loaded synchronously from the params' prefab path, and its
        /// FakeLobbyScreenController is returned without calling Setup; the caller does that.
        /// </summary>
        private FakeLobbyScreenController CreateFakeLobbyScreen(FakeLobbyScreenParams screenParams)
        {
            var prefab = Resources.Load<GameObject>(screenParams.ScreenPrefabName);
            var go = Instantiate(prefab);
            return go.GetComponent<FakeLobbyScreenController>();
        }

        private void OnGameEndTransitionStart(float time)
        {
            this._timeToEndGame = time;
            this._gameState.OnGameEndTransitionStartEvent -= OnGameEndTransitionStart;
        }

        void Update()
        {
            // Update does nothing while paused, nor after _gameState has been nulled once the end
            // screen was requested.
            if (this._pause) return;

            if (_gameState == null)
            {
                return;
            }

            // Nulling the state after calling ShowScreen stops later frames from requesting the
            // end screen again while the transition runs.
            if (_gameEndedTime > this._timeToEndGame)
            {
                AdjustWrapper.TrackEvent(AdjustEventType.TUTORIAL_END);
                AppController.ScreensManager
                    .ShowScreen(new TutorialEndScreenParams());
                this._gameState = null;
                return;
            }

            var keys = _keyboardInput.GetCurrentKeys();
            // Keyboard and touch bits are OR-ed together. A PlayerInputAction is applied only when
            // the combined mask changes and the tutorial has started.
            keys = keys | touchControls.GetKeys();

            if (keys != this._myKeys && this._tutorialStarted)
            {
                this._myKeys = keys;
                var inputAction = new PlayerInputAction();
                inputAction.input = this._myKeys;
                inputAction.Apply(this._gameState);
            }

            // The event list is cleared before advancing, so the renderer receives only this
            // frame's events.
            this._gameState.eventList.Clear();

            // Simulation advances by scaled delta time, while the post-game wait below uses
            // unscaled time.
            this._gameState.OfflineAdvanceTime(Time.deltaTime);
            if (this._gameRenderer != null)
            {
                _gameRenderer.Render(this._gameState, 0, this._gameState.eventList);
            }
            if (hudController != null)
            {
                hudController.Render(_gameState);
            }

            if (touchControls != null)
            {
                touchControls.Render(_gameState);
            }

            // Time accumulates only while the game has ended. For example, with a transition time
            // of 1.5, the end screen opens on the first frame after more than 1.5 unscaled seconds
            // have passed.
            if (_gameState.GameEnded)
            {
                _gameEndedTime += Time.unscaledDeltaTime;
            }
        }
    }
}
