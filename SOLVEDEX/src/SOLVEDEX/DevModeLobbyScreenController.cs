/*
 * Specializes the lobby screen for dev mode. It lays out one name text and one instantiated
 * character per lobby actor, tinting team slots in team-vs-team rooms. The start button shows
 * whenever the lobby allows a manual start. In dev mode the start and back buttons step through a
 * start-game config panel before starting or leaving, and Awake sets the initial panel state that
 * those handlers read.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using MinoVo;
using PBConfig;
using Spine;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

namespace SOLVEDEX
{
	public class DevModeLobbyScreenController : BaseLobbyScreenController
	{
		[SerializeField]
		private GameObject playerListPanel;

		[SerializeField]
		private StartGameConfigController startGameConfigController;

		[SerializeField]
		private Text[] players;

		[SerializeField]
		private GameObject[] characterHolders;

		[SerializeField]
		private GameObject iconsGo;

		IDictionary _charConfig;

		protected override void Init()
		{
			var appConfig = AppController.Config;
			// Loaded before base.Init, because base.Init calls OnPlayerJoin, which calls the
			// overridden UpdatePlayerList that reads these character configs by uid.
			_charConfig = appConfig.Get<CharacterConfig>();

			base.Init();

			if (AppDefinesConverter.SolvedexDebug && NetLogic.IsDevMode && iconsGo != null)
			{
				iconsGo.SetActive(false);
			}

			startGameConfigController.Init(appConfig);
			UpdatePlayerList();

			// Runs one Update straight away so that timer and waiting-group visibility match the
			// lobby before the first frame.
			Update();
		}

		protected override void UpdatePlayerList()
		{
			if (NetLogic == null)
			{
				return;
			}

			CleanPlayerList();

			// Actors fill slots in id order, and players and characterHolders share the slot
			// index, so both arrays need at least as many entries as there are actors.
			var orderedPlayers = NetLogic.LobbyLogic.LobbyActors.OrderBy(p => p.id);

			var gameType = AppController.LevelManager.GetSelectedRoomCategory();
			var teamMatch = gameType == GameCategory.TeamVsTeam;
			var teamColors = TeamColors.Load();

			int slotIndex = 0;
			foreach (var actor in orderedPlayers)
			{
				players[slotIndex].text = actor.nickname;

				string UIPrefab = (_charConfig[actor.characterUid] as CharacterConfig).UIPrefab;
				var characterGO = Instantiate(Resources.Load<GameObject>(UIPrefab));
				var skeletonGraphic = characterGO.GetComponent<SkeletonGraphic>();

				if (teamMatch)
				{
					// Hardcoded color settings for the templates.
					Color skinColor = teamColors.Get(slotIndex % 2);
					// Only skeleton slots whose names start with T_ are tinted, and colors
					// alternate by slot index: slots 0 and 2 take team color 0, slots 1 and 3 take
					// team color 1.
					IEnumerable<Slot> slots = skeletonGraphic.Skeleton.Slots.Where(a => a.Data.Name.StartsWith("T_"));
					foreach (Slot slot in slots)
					{
						slot.r = skinColor.r;
						slot.g = skinColor.g;
						slot.b = skinColor.b;
					}
				}

				// Passing false keeps the prefab's local position, rotation and scale under the
				// holder.
				characterGO.transform.SetParent(characterHolders[slotIndex].transform, false);

				slotIndex++;
			}
		}

		private void CleanPlayerList()
		{
			// Only the first child of each holder is destroyed, matching the single character that
			// UpdatePlayerList adds per slot.
			for (int i = 0; i < players.Count(); i++)
			{
				players[i].text = string.Empty;
				if (characterHolders[i].transform.childCount > 0)
				{
					Destroy(characterHolders[i].transform.GetChild(0).gameObject);
				}
			}
		}

		public void OnBackButtonPressed()
		{
			OnBackButton();
		}

		protected override void OnBackButton()
		{
			// Back works in two stages: with the config panel open it returns to the player list,
			// otherwise it disconnects. Unlike the base handler, it leaves the wallet's named
			// purchases alone.
			if (startGameConfigController.gameObject.activeSelf)
			{
				startGameConfigController.gameObject.SetActive(false);
				playerListPanel.SetActive(true);
			}
			else
			{
				NetLogic.Disconnect("cancel in lobby");
			}
		}

		protected override void OnButtonPressStart()
		{
			// In dev mode the first press opens the config panel, and the second starts a dev game
			// with the chosen physics config, level and mode. Outside dev mode it starts normally,
			// without the base select sound.
			if (NetLogic.IsDevMode)
			{
				if (!startGameConfigController.gameObject.activeSelf)
				{
					startGameConfigController.gameObject.SetActive(true);
					playerListPanel.SetActive(false);
				}
				else
				{
					NetLogic.StartDevModeGame(
						startGameConfigController.GetPhysicsConfig(),
						startGameConfigController.GetSelectedLevel(),
						startGameConfigController.GetGameMode());
				}
			}
			else
			{
				NetLogic.StartGame();
			}
		}

		protected override void UpdateStartButton()
		{
			// Irrespective of the presence of a second player, the start button is to be displayed.
			if (_startButton != null)
			{
				// Unlike the base rule, the actor count is ignored and the timer group is left
				// untouched.
				var manualStart = NetLogic.LobbyLogic.ManualStart;
				_startButton.gameObject.SetActive(manualStart);
			}
		}

		private void Awake()
		{
			// Sets the starting panel state; the start and back handlers use the config panel's
			// activeSelf as their state.
			playerListPanel.SetActive(true);
			startGameConfigController.gameObject.SetActive(false);
		}
	}
}
