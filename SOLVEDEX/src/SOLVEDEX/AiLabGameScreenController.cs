using System.Collections;
using System.Collections.Generic;
using SOLVEDEX.AI;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace SOLVEDEX
{
	public class AiLabGameScreenController : ScreenControllerBase<AiLabGameScreenParams>
	{
		[SerializeField] private PathTester pathTester = null;
		[SerializeField] private HUDController hudController = null;
		[SerializeField] private TouchControlsController touchControls = null;
		[SerializeField] private GameObject disconnectPopup = null;
		[SerializeField] private Button startRecordButton = null;
		[SerializeField] private Button startPlayButton = null;
		[SerializeField] private TextMeshProUGUI botsCountText = null;

		private JumpRecorder jumpRecorder = null;
		private JumpDatabase jumpDatabase = null;
		private AiManager aiManager = null;
		private GameState _gameState;
		private readonly KeyboardInput _keyboardInput = new KeyboardInput();
		private int myKeys = 0;
		private GameRenderer gameRenderer;
		private float _gameEndedTime;
		private Player localPlayer;
		private Stack<IVec2> lastRcps = new Stack<IVec2>();
		private Stack<JumpRecord> lastRecords = new Stack<JumpRecord>();
		private bool bombJumpDataBaseLoaded = false;

		protected override void Init()
		{
			jumpRecorder = GetComponent<JumpRecorder>();
			jumpDatabase = new JumpDatabase("jumpDataBase.jdb");
			jumpDatabase.LoadAll();

			var userSettings = AppController.UserSettings;

			var config = AppController.Config;
			aiManager = AppController.AIManager;
			var localPlayerConstants = new Player.Constants();
			var playerConstantsConfig = config.GetFromDictionary<PBConfig.PlayerConstantsConfig>("default");
			if (playerConstantsConfig != null)
			{
				localPlayerConstants.ParseFromProtobuf(playerConstantsConfig);
			}

			var powerUpConstants = new PowerUpConstants();
			var powerUpsConfig = config.GetFromDictionary<PBConfig.PowerUpsConfig>("default");
			if (powerUpsConfig != null)
			{
				powerUpConstants.ParseFromProtobuf(powerUpsConfig);
			}

			var tileConstants = new TileConstants();
			var tilesConfig = config.GetFromDictionary<PBConfig.TilesConfig>("default");
			if (tilesConfig != null)
			{
				tileConstants.ParseFromProtobuf(tilesConfig);
			}

			var gameMode = GameMode.Deathmatch;
			var tilemap = TileMap.Parse(ScreenParams.LevelText, gameMode);
			_gameState = new GameState
			{
				playerConstants = localPlayerConstants,
				powerUpConstants = powerUpConstants,
				tilemap = tilemap
			};

			var netPlayer = NetHelper.ToOfflineLocalNetPlayer(AppController);
			localPlayer = new Player(netPlayer, true);
			_gameState.players.Add(localPlayer);

			gameRenderer = GameRenderer.Create(transform, AppController, _gameState);
			_gameState.Init((uint) (Time.unscaledTime * 1000f), config, localPlayerId: 0);

			_gameState.SetMainStateTimer(600);
			for (var i = 0; i < LastManStanding.roundTimeLimits.Length; i++)
			{
				LastManStanding.roundTimeLimits[i] = int.MaxValue;
			}

			touchControls.InitControls(userSettings.ControlType, _gameState);
			// * workaround for client entity re-set;
			gameRenderer.Render(_gameState, 0, _gameState.eventList);
			PostInit(_gameState);
		}

		private void PostInit(GameState gameState)
		{
			if(gameState.gameMode is Deathmatch deathmatch)
			{
				deathmatch.KillLasersTimer = double.MaxValue;
			}
		}
		
		public void ClickExitBtn()
		{
			disconnectPopup.SetActive(true);
		}

		public void ClickDisconnectYesBtn()
		{
			_gameEndedTime = float.MaxValue;
		}

		public void ClickDisconnectNoBtn()
		{
			disconnectPopup.SetActive(false);
		}

		public void ClickSwitchJumpDatabase()
		{
			if (lastRecords.Count > 0)
				jumpDatabase.SaveAll();
			lastRcps.Clear();
			lastRecords.Clear();
			if (bombJumpDataBaseLoaded)
			{
				jumpDatabase = new JumpDatabase("jumpDataBase.jdb");
				jumpDatabase.LoadAll();
				bombJumpDataBaseLoaded = false;
				localPlayer.gameModeSpeedMultiplier = 1d;
				Debug.Log("Switched to common jump database");
			}
			else
			{
				jumpDatabase = new JumpDatabase("bombJumpDataBase.jdb");
				jumpDatabase.LoadAll();
				bombJumpDataBaseLoaded = true;
				localPlayer.gameModeSpeedMultiplier = 1.6d;
				Debug.Log("Switched to bomb speed up jump database");
			}
		}

		public void ClickAddBotButton()
		{
			if (aiManager.CommonNavGraph == null || aiManager.BombNavGraph == null)
			{
				Debug.LogError("Graph is not built");
				return;
			}

			var botParams = new SmartBotParams
			{
				AiManager = AppController.AIManager,
				GameMode = _gameState.tilemap.gameMode
			};
			var bot = _gameState.AddSmartBotPlayer(botParams);
			if (_gameState.gameMode.GetGameMode() == GameMode.TeamCaptureTheFlag)
			{
				bot.team = 0;
			}

			bot.Respawn(_gameState);
			botsCountText.text = "Bots count:" + _gameState.smartBots.Count;
		}

		public void ClickGraphBuildingTimeButton()
		{
			pathTester.BuildGraph(_gameState, jumpDatabase);
			aiManager.BuildGraphs(_gameState.tilemap);
		}

		public void ClickSaveButton()
		{
			jumpDatabase.SaveAll();
			lastRcps.Clear();
			lastRecords.Clear();
		}

		public void ClickRecordButton()
		{
			jumpRecorder.StartRecording(_gameState.players[0], OnRecordStop);
			startRecordButton.interactable = false;
		}

		public void ClickRemoveButton()
		{
			if (lastRecords.Count == 0)
			{
				Debug.LogWarning("Nothing to remove");
				return;
			}

			var lastRcp = lastRcps.Pop();
			var count = jumpDatabase.Remove(lastRcp, lastRecords.Pop());
			if(count > -1)
			{
				Debug.LogFormat("Record removed for RCP: {0}, {1}. Now there are {2} records for this rcp left", lastRcp.x, lastRcp.y, count);
			}
		}

		private void OnRecordStop(IVec2 relativeCellPosition, JumpRecord jumpRecord)
		{
			jumpDatabase.Add(relativeCellPosition, jumpRecord);
			startRecordButton.interactable = true;
			lastRcps.Push(relativeCellPosition);
			lastRecords.Push(jumpRecord);
			
			Debug.LogFormat("RCP: {0}, {1}", relativeCellPosition.x, relativeCellPosition.y);
			for (var index = 0; index < jumpRecord.InputRecords.Count; index++)
			{
				var inputRecord = jumpRecord.InputRecords[index];
				Debug.LogFormat("Input record {0}: input = {1}, duration = {2}", index, inputRecord.Input,
					inputRecord.Duration);
			}
		}

		public void ClickPlayButton()
		{
			if (lastRecords.Count == 0)
			{
				Debug.LogWarning("Nothing to play");
				return;
			}

			startPlayButton.interactable = false;
			StopAllCoroutines();
			StartCoroutine(TestPlayCoroutine(_gameState.players[0], lastRecords.Peek()));
		}

		private IEnumerator TestPlayCoroutine(Player player, JumpRecord record)
		{
			double startX = 0.5 + (int) player.pos.x;
			// put on column edge
			if (player.pos.x > startX)
			{
				player.input |= 4;
				while (player.pos.x > startX)
				{
					yield return null;
				}
			}
			else if (player.pos.x < startX)
			{
				player.input |= 8;
				while (player.pos.x < startX)
				{
					yield return null;
				}
			}

			player.input = 0;
			player.spd.x = record.StartSpeedX;
			foreach (var t in record.InputRecords)
			{
				player.input = t.Input;
				yield return new WaitForSeconds((float) t.Duration);
			}

			player.input = 0;
			startPlayButton.interactable = true;
		}

		private void Update()
		{
			if (_gameState == null)
			{
				return;
			}
			
			if (_gameEndedTime > 3.0f)
			{
				AppController.ScreensManager.ShowScreen(new MainScreenParams());
				_gameState = null;
				return;
			}

			var myKeys = _keyboardInput.GetCurrentKeys();
			myKeys |= touchControls.GetKeys();
			if (myKeys != this.myKeys)
			{
				this.myKeys = myKeys;
				var userActionInput = new PlayerInputAction();
				userActionInput.input = myKeys;
				userActionInput.Apply(_gameState);
			}

			_gameState.OfflineAdvanceTime(Time.deltaTime);
			if (gameRenderer != null)
			{
				gameRenderer.Render(_gameState, 0);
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
				_gameEndedTime += Time.unscaledDeltaTime;
			}
		}
	}
}
