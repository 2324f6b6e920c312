/*
 * Simulates a lobby with no network. The local player joins at once, then the bots from the screen
 * params join one by one at randomized, cumulative times. Each bot join restarts a start countdown
 * taken from the game category config, and when that countdown drops below zero the params' start
 * callback fires. Joined players are mapped onto fixed UI slots through each slot's PlayerId, with
 * -1 marking a free slot. The back button is hidden, its handler does nothing, and destroying the
 * screen raises OnFakeLobbyDestroy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SOLVEDEX.StringExtensions;
using PBConfig;
using TMPro;
using UnityEngine;
using Random = UnityEngine.Random;

namespace SOLVEDEX
{
	public class FakeLobbyScreenController : ScreenControllerBase<FakeLobbyScreenParams>
	{
		[Serializable]
		class PlayerSlotData
		{
			[SerializeField]
			public TextMeshProUGUI nameText;

			[SerializeField]
			public GameObject levelGO;

			[SerializeField]
			public TextMeshProUGUI levelText;

			[SerializeField]
			public AvatarImage avatarImage;

			[SerializeField]
			public CharacterImage characterImage;

			[SerializeField]
			public TextMeshProUGUI quoteText;

			[SerializeField]
			public RankBadgeController rankBadgeController;

			[SerializeField]
			public GameObject characterHolder;

			[SerializeField]
			public GameObject background;

			[SerializeField]
			public Animator socialIconAnimator;

			[SerializeField]
			public Animator characterAnimator;

			PlayerSlotData()
			{
				// The value -1 marks the slot as free, and UpdatePlayerList shows a free slot as
				// waiting for a player.
				PlayerId = -1;
			}

			public int PlayerId { get; set; }
		}

		[SerializeField]
		private Transform _waitingGroup;

		[SerializeField]
		private TextMeshProUGUI _startGameTimerText;

		[SerializeField]
		private PlayerSlotData[] players;

		[SerializeField]
		private Transform _selectedModeHolder;

		[SerializeField]
		private LocalizedTextPro _selectedModeTextPro;

		private AnimationEventBridge _ellipsisAnimationEventBridge;

		readonly List<NetPlayer> _joinedPlayers = new List<NetPlayer>();
		/// <summary>
		/// Set to int.MaxValue so the first non-negative whole second always plays a tick.
		/// </summary>
		int _previousTick = int.MaxValue;
		/// <summary>
		/// Start countdown in seconds; a negative value means it is not running, which holds until
		/// the first bot joins.
		/// </summary>
		float _timer = -1;
		/// <summary>
		/// Seconds accumulated in Update, compared against the cumulative spawn times.
		/// </summary>
		float _botTimer;
		List<float> _botSpawnTimes;

		public Action OnFakeLobbyDestroy;
		/// <summary>
		/// Index of the next bot to join, which is also the number of bots already joined.
		/// </summary>
		int _botIndex;

		protected override void Init()
		{
			_botSpawnTimes = new List<float>();
			for (int i = 0; i < ScreenParams.BotPlayers.Count; i++)
			{
				// The times are cumulative: each bot waits 2 to 4 seconds after the previous one,
				// and LastOrDefault gives 0 for the first. Draws of 3, 2.5 and 3.5 therefore yield
				// 3, 5.5 and 9.
				_botSpawnTimes.Add(Random.Range(2f, 4f) + _botSpawnTimes.LastOrDefault());
			}

			// Only the local player joins here, so the loop below finds just that player's slot
			// occupied.
			JoinPlayer(ScreenParams.LocalPlayer);

			GameMode gameMode = GameMode.None;
			// The tutorial lobby always shows Deathmatch; otherwise the room's mode is parsed.
			// With no room the mode stays None but is still labelled and instantiated.
			if (ScreenParams.IsTutorialLobby)
			{
				gameMode = GameMode.Deathmatch;
			}
			else
			{
				var room = AppController.LevelManager.SelectedRoomConfig;
				if (room != null)
				{
					room.GameMode.TryParseEnum<GameMode>(out gameMode, GameMode.LastManStanding);
				}
			}

			this._selectedModeTextPro.SetTextId(gameMode.ToLocalizedString(this.AppController.LocalizationManager));
			UnityEngine.Object.Instantiate(gameMode.LoadPrefab(), this._selectedModeHolder);

			if (_waitingGroup != null)
			{
				_ellipsisAnimationEventBridge = _waitingGroup.GetComponent<AnimationEventBridge>();
			}

			if (_ellipsisAnimationEventBridge != null)
			{
				_ellipsisAnimationEventBridge.OnEventRecieved += OnEllipsisTick;
			}

			var orderedPlayers = _joinedPlayers.OrderBy(p => p.id);

			foreach (var slot in players)
			{
				// Only the local player's slot gets the noAnimation trigger; slots filled later by
				// bots do not.
				if (slot.PlayerId != -1 && orderedPlayers.FirstOrDefault(val => val.id == slot.PlayerId) != null)
				{
					if (slot.socialIconAnimator != null)
					{
						slot.socialIconAnimator.SetTrigger("noAnimation");
					}

					if (slot.characterAnimator != null)
					{
						slot.characterAnimator.SetTrigger("noAnimation");
					}
				}
			}

			// No way back is offered, and OnBackButton is empty as well.
			BackButton.gameObject.SetActive(false);
		}

		void OnDestroy()
		{
			// Tell the tutorial we're out.
			OnFakeLobbyDestroy.SafeInvoke();

			if (_ellipsisAnimationEventBridge != null)
			{
				_ellipsisAnimationEventBridge.OnEventRecieved -= OnEllipsisTick;
			}
		}

		/// <summary>
		/// Plays the entry sound chosen by whether the character uid is in the list, adds the
		/// player, and lays out the slots again.
		/// </summary>
		void JoinPlayer(NetPlayer player)
		{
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
						? Assets.GameAssets.Scripts.Context.Audio.LobbyContext.SoundType.PlayerEnterFemale
						: Assets.GameAssets.Scripts.Context.Audio.LobbyContext.SoundType.PlayerEnterMale;
			Assets.GameAssets.Scripts.Context.Audio.LobbyContext.SendPlayMessage(s);

			_joinedPlayers.Add(player);
			UpdatePlayerList();
		}

		private void UpdatePlayerList()
		{
			// The first pass resets every slot that does not hold a joined player to the waiting
			// state and frees it; occupied slots keep their contents.
			var orderedPlayers = _joinedPlayers.OrderBy(p => p.id);

			foreach (var slot in players)
			{
				if (slot.PlayerId != -1 && orderedPlayers.FirstOrDefault(val => val.id == slot.PlayerId) != null)
				{
					continue;
				}

				slot.nameText.text = this.AppController.LocalizationManager.getLocalizedText("LOBBY_WAITING");
				slot.levelGO.SetActive(false);
				slot.levelText.text = string.Empty;
				slot.quoteText.text = string.Empty;
				slot.rankBadgeController.gameObject.SetActive(false);
				slot.background.SetActive(true);
				slot.PlayerId = -1;
				if (slot.characterHolder.transform.childCount > 0)
				{
					Destroy(slot.characterHolder.transform.GetChild(0).gameObject);
				}
			}

			foreach (var actor in orderedPlayers)
			{
				// character may be already loaded
				if (players.FirstOrDefault(val => val.PlayerId == actor.id) != null)
				{
					continue;
				}

				// The second pass puts each joined player not yet shown into the first free slot,
				// in id order.
				var slot = players.FirstOrDefault(val => val.PlayerId == -1);

				var info = this.AppController.Config.Get<CharacterConfig>()[actor.characterUid] as CharacterConfig;

				slot.nameText.text = actor.nickname;
				slot.levelGO.SetActive(true);
				slot.avatarImage.Setup(actor.avatar, info);

				// if character is in world customizer skin is stored in skinOverride field
				if (String.IsNullOrEmpty(actor.skinOverride))
				{
					slot.characterImage.Setup(actor.characterUid, CharacterPrefabType.UISkin, true, actor.tier);
				}
				else
				{
					slot.characterImage.SetupOverrideUiSkin(actor.characterUid, actor.skinOverride);
				}

				slot.levelText.text = actor.level.ToString();
				// An empty quoteId leaves the quote text as the first pass cleared it.
				if (actor.quoteId != string.Empty)
				{
					slot.quoteText.text = this.AppController.LocalizationManager.getLocalizedText(actor.quoteId);
				}

				slot.rankBadgeController.gameObject.SetActive(true);
				slot.rankBadgeController.RefreshForRank(actor.rank);
				slot.background.SetActive(true);

				if (slot.socialIconAnimator != null)
				{
					slot.socialIconAnimator.SetBool("connected", true);
				}

				if (slot.characterAnimator != null)
				{
					slot.characterAnimator.SetBool("connected", true);
				}

				// PlayerId is set last; it marks the slot occupied so later calls skip it in both
				// passes.
				slot.PlayerId = actor.id;
			}
		}

		void Update()
		{
			float dt = Time.deltaTime;
			_botTimer += dt;
			// At most one bot joins per frame. After the join, _timer restarts from the auto-start
			// time at that bot's index, so the nth bot to join sets the countdown to entry n-1.
			if (_botIndex < ScreenParams.BotPlayers.Count && _botTimer > _botSpawnTimes[_botIndex])
			{
				JoinPlayer(ScreenParams.BotPlayers[_botIndex]);
				var gameCategory = this.AppController.LevelManager.GetSelectedRoomCategory();
				var gameCategoryConfig = this.AppController.Config.GetFromDictionary<GameCategoryConfig>("default");
				var autoStartTimes = GameModeConfigHelper.GetAutoStartTimes(gameCategoryConfig, gameCategory);
				_timer = autoStartTimes[_botIndex];
				_botIndex++;
			}

			if (_timer >= 0)
			{
				_timer -= dt;
				// Fires once, when the countdown crosses below zero, and skips the timer UI for
				// that frame. The timer then stays negative and does not fire again unless another
				// bot join resets it.
				if (_timer < 0)
				{
					ScreenParams.StartGameCallback.SafeInvoke();
					return;
				}
			}

			UpdateTimerUi();
		}

		private void UpdateTimerUi()
		{
			// Before any bot joins, time is -1, which shows the waiting group. The cast truncates,
			// so 2.7 seconds shows 2, and under one second time is 0, which hides both the text
			// and the waiting group.
			int time = _botIndex > 0 ? (int)_timer : -1;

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

				// Plays a tick each time the whole-second value changes.
				if (_previousTick != time)
				{
					Assets.GameAssets.Scripts.Context.Audio.LobbyContext.SendPlayMessage(Assets.GameAssets.Scripts.Context.Audio.LobbyContext.SoundType.TimerTick);
				}

				_previousTick = time;
			}
		}

		private void OnEllipsisTick(string name)
		{
			Assets.GameAssets.Scripts.Context.Audio.LobbyContext.SendPlayMessage(Assets.GameAssets.Scripts.Context.Audio.LobbyContext.SoundType.TimerTick);
		}

		/// <summary>
		/// Intentionally empty, so leaving through the back action is not possible on this screen.
		/// </summary>
		protected override void OnBackButton()
		{
		}
	}
}
