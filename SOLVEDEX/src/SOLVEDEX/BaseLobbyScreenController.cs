/*
 * Drives a networked lobby screen from the NetLogic in its screen params. Player join and leave
 * events play a sound, then refresh the player list, the start button and the play-with-bots
 * button. Update polls the lobby timer each frame and switches between the countdown text and the
 * animated waiting group. Subclasses hook in by overriding UpdatePlayerList, UpdateStartButton and
 * the button handlers. Init must run before Update because Update reads NetLogic, and OnDestroy
 * unsubscribes from the events and clears NetLogic.
 */
using Assets.GameAssets.Scripts.Context.Audio;
using Assets.GameAssets.Scripts.Context.Audio.Generic;
using MinoVo;
using SOLVEDEX.StringExtensions;
using PBConfig;
using System;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace SOLVEDEX
{
	public abstract class BaseLobbyScreenController : ScreenControllerBase<LobbyScreenParams>
	{
		[SerializeField]
		protected Button _startButton;

		[SerializeField]
		private Button _playWithBotsButton;

		[SerializeField]
		private Button _backButton;

		[SerializeField]
		private TextMeshProUGUI _startGameTimerText;

		[SerializeField]
		private RectTransform _startGameTimerGroup;

		[SerializeField]
		private RectTransform _waitingGroup;

		[SerializeField]
		private Transform _selectedModeHolder;

		[SerializeField]
		private LocalizedTextPro _selectedModeTextPro;

		private IRectTweener _playWithBotsButtonTweener;

		private AnimationEventBridge _ellipsisAnimationEventBridge;

		/// <summary>
		/// Starts at int.MaxValue so the first non-negative timer value always differs from it and
		/// plays a tick.
		/// </summary>
		private int _previousTick = 2147483647;

		/// <summary>
		/// Seconds left before the one-time delayed refresh of the bots button; once this is at or
		/// below zero, BotsButtonUpdate does nothing.
		/// </summary>
		private float _showPlayWithBotsButtonTimer = 1;

		protected NetLogic NetLogic { get; private set; }

		protected override void Init()
		{
			NetLogic = ScreenParams.NetLogic;
			NetLogic.PlayerJoinedEvent += OnPlayerJoin;
			NetLogic.PlayerLeftEvent += OnPlayerLeft;

			var room = AppController.LevelManager.SelectedRoomConfig;
			if (room != null)
			{
				var gameMode = GameMode.None;
				// LastManStanding is passed as the default argument to the parse, and the parsed
				// mode sets both the label and the instantiated mode prefab.
				room.GameMode.TryParseEnum<GameMode>(out gameMode, GameMode.LastManStanding);
				this._selectedModeTextPro.SetTextId(gameMode.ToLocalizedString(this.AppController.LocalizationManager));
				UnityEngine.Object.Instantiate(gameMode.LoadPrefab(), this._selectedModeHolder);
			}

			if (_startButton != null)
			{
				// Clearing the listeners first keeps a repeated Init from attaching the handler
				// twice.
				_startButton.onClick.RemoveAllListeners();
				_startButton.onClick.AddListener(OnButtonPressStart);
			}

			if (this._backButton != null)
			{
				this._backButton.gameObject.SetActive(false);
			}

			if (_playWithBotsButton != null)
			{
				_playWithBotsButtonTweener = _playWithBotsButton.GetComponent<UITargetRectTweener>();
				_playWithBotsButton.onClick.RemoveAllListeners();
				_playWithBotsButton.onClick.AddListener(OnButtonPressPlayWithBots);
				// The tweener is still fetched above, so BotsButtonRefresh keeps tweening the
				// button even when it is hidden outside debug builds.
				if (!AppDefinesConverter.SolvedexDebug)
				{
					_playWithBotsButton.gameObject.SetActive(false);
				}
			}

			if (_waitingGroup != null)
			{
				_ellipsisAnimationEventBridge = _waitingGroup.GetComponent<AnimationEventBridge>();
			}

			if (_ellipsisAnimationEventBridge != null)
			{
				_ellipsisAnimationEventBridge.OnEventRecieved += OnEllipsisTick;
			}

			// Chance to evaluate player visibility rules.
			OnPlayerJoin(NetLogic.GetLocalPlayer());
		}

		protected virtual void UpdateStartButton()
		{
			if (_startButton == null)
			{
				return;
			}
			// The button shows only with manual start and at least two actors, and the timer group
			// takes the opposite state, so exactly one of the two is visible.
			bool showStartBtn = NetLogic.LobbyLogic.ManualStart && NetLogic.LobbyLogic.LobbyActors.Count > 1;
			_startButton.gameObject.SetActive(showStartBtn);
			_startGameTimerGroup.gameObject.SetActive( ! showStartBtn );
		}

		protected virtual void UpdatePlayerList()
		{
		}

		protected virtual void OnPlayerJoin(NetPlayer player)
		{
			// A uid in this list selects the female entry sound; any other uid selects the male
			// one.
			string[] levelUP_CharacterKeys = new[]
			{
				"mam",
				"matilda",
				"hilly",
				"bonnie",
				"mam-rare",
				"matilda-rare",
				"hilly-rare",
				"bonnie-rare",
				"mam-legendary",
				"matilda-legendary",
				"hilly-legendary",
				"bonnie-legendary",
				"matilda-skin-01",
				"matilda-skin-02",
				"matilda-skin-03",
			};

			var s = levelUP_CharacterKeys.Contains(player.characterUid)
						? LobbyContext.SoundType.PlayerEnterFemale
						: LobbyContext.SoundType.PlayerEnterMale;
			LobbyContext.SendPlayMessage(s);

			UpdatePlayerList();
			UpdateStartButton();
			BotsButtonRefresh();
		}

		protected virtual void OnPlayerLeft(NetPlayer player)
		{
			LobbyContext.SendPlayMessage(LobbyContext.SoundType.PlayerLeave);

			UpdatePlayerList();
			UpdateStartButton();
			BotsButtonRefresh();
		}

		protected virtual void OnButtonPressStart()
		{
			GenericContext.SendPlayMessage(GenericContext.SoundType.Select);

			NetLogic.StartGame();
		}

		protected virtual void OnButtonPressPlayWithBots()
		{
			// Only online lobbies can spawn bots; for any other LobbyLogic type the cast yields
			// null and the press does nothing.
			var onlineLobbyLogic = NetLogic.LobbyLogic as OnlineLobbyLogic;
			onlineLobbyLogic?.TrySpawnBots();
		}

		protected override void OnBackButton()
		{
			// Leaving drops the wallet's named purchases first, then disconnects with a reason
			// string.
			AppController.PlayerGameManager.GetPlayerGame().Wallet.RemoveAllNamedPurchases();
			NetLogic.Disconnect("cancel in lobby");
		}

		protected virtual void Update()
		{
			BotsButtonUpdate();

			// A negative value means there is no countdown, so the waiting group shows and the
			// text hides; a positive value shows the number; at exactly 0 both are hidden, yet the
			// text is still set to 0.
			int time = NetLogic.LobbyLogic.TimerValue;

			if (_startGameTimerText != null)
			{
				_startGameTimerText.gameObject.SetActive(time > 0);
			}

			if (_waitingGroup != null)
			{
				_waitingGroup.gameObject.SetActive(time < 0);
			}

			if (time >= 0)
			{
				if (_startGameTimerText != null)
				{
					_startGameTimerText.text = time.ToString();
				}

				// Plays one tick per change of the whole-second value, and stays silent while bots
				// are offered.
				if (_previousTick != time && !NetLogic.AreBotsOffered)
				{
					LobbyContext.SendPlayMessage(LobbyContext.SoundType.TimerTick);
				}

				_previousTick = time;
			}
		}

		/// <summary>
		/// Each event from the waiting group's animation plays the same tick sound as the
		/// countdown.
		/// </summary>
		private void OnEllipsisTick(string name)
		{
			LobbyContext.SendPlayMessage(LobbyContext.SoundType.TimerTick);
		}

		private void BotsButtonUpdate()
		{
			// Counts down the one-second delay and refreshes the bots button once, when the delay
			// expires.
			if (!(_showPlayWithBotsButtonTimer > 0))
			{
				return;
			}
			_showPlayWithBotsButtonTimer -= Time.deltaTime;
			if (_showPlayWithBotsButtonTimer <= 0)
			{
				BotsButtonRefresh();
			}
		}

		private void BotsButtonRefresh()
		{
			if (_playWithBotsButtonTweener == null)
			{
				return;
			}
			// The button is offered only when the lobby starts automatically and holds at most one
			// actor; MoveForth and MoveBack tween it in and out.
			var showPlayWithBotsButton = !NetLogic.LobbyLogic.ManualStart && !(NetLogic.LobbyLogic.LobbyActors.Count > 1);
			if (showPlayWithBotsButton)
			{
				_playWithBotsButtonTweener.MoveForth();
			}
			else
			{
				_playWithBotsButtonTweener.MoveBack();
			}
		}

		protected virtual void OnDestroy()
		{
			if (NetLogic != null)
			{
				NetLogic.PlayerJoinedEvent -= OnPlayerJoin;
				NetLogic.PlayerLeftEvent -= OnPlayerLeft;
			}

			if (_ellipsisAnimationEventBridge != null)
			{
				_ellipsisAnimationEventBridge.OnEventRecieved -= OnEllipsisTick;
			}

			// Cleared after unsubscribing, so a later call finds NetLogic null and skips the
			// unsubscribe.
			NetLogic = null;
		}
	}
}
