/*
 * Manages the four deathmatch player slots. Init binds the connected players to slots in list
 * order, hides the spare slots, recentres the row and subscribes to every player's kill event. A
 * local non-final kill shakes the camera. A final kill points the camera at the killer, or at the
 * first connected player when there is no killer, and runs the KO sequence: slowed time, a zoom,
 * and a title that HideKOTitle clears.
 */
using System;
using System.Linq;
using Assets.GameAssets.Scripts.Context.Audio;
using SOLVEDEX;
using UnityEngine;

public class HUDDmPlayersInfoPanel : HUDBasePlayersInfoPanel
{
	/// <summary>
	/// Fixed at four slots; connected players past the fourth get no slot.
	/// </summary>
	private HUDDmPlayerInfo[] hudPlayerInfos = new HUDDmPlayerInfo[4];

	private GameObject _koTitle;

	private GameState cachedGameState;

	private CameraController cameraController;

	private PlayerInfosCenterer _playerInfosCenterer;

	private InGameMessagesHelper messageHelper;

	private AppController _appController;

	private void Awake()
	{
		Transform transform = base.transform;
		_playerInfosCenterer = transform.Find("DMPlayerInfos").GetComponent<PlayerInfosCenterer>();
		for (int i = 0; i < hudPlayerInfos.Length; i++)
		{
			hudPlayerInfos[i] = transform.Find("DMPlayerInfos/DMPlayerInfo" + i).GetComponent<HUDDmPlayerInfo>();
		}
		_koTitle = transform.Find("KOTitle").gameObject;
	}

	private void OnEnable()
	{
		_playerInfosCenterer.CenterPanels();
	}

	private void OnDestroy()
	{
		UnsubscribeIfNeeded();
	}

	private void UnsubscribeIfNeeded()
	{
		// Removes the kill handler from each player of the previously bound state; clearing the
		// field makes repeat calls do nothing.
		if (cachedGameState != null)
		{
			for (int i = 0; i < cachedGameState.players.Count; i++)
			{
				Player player = cachedGameState.players[i];
				player.OnPlayerKilledEvent -= OnPlayerKilled;
			}
			cachedGameState = null;
		}
	}

	public override RectTransform GetPlayerInfoPanelTransform(int playerId)
	{
		HUDDmPlayerInfo[] array = hudPlayerInfos;
		foreach (HUDDmPlayerInfo hUDDmPlayerInfo in array)
		{
			if (playerId.Equals(hUDDmPlayerInfo.CachedPlayerId))
			{
				return hUDDmPlayerInfo.GetComponent<RectTransform>();
			}
		}
		// Used when no slot holds the id.
		return base.GetPlayerInfoPanelTransform(playerId);
	}

	public override void Init(AppController appController, CameraController cameraController, GameState gameState, InGameMessagesHelper messageHelper)
	{
		_appController = appController;
		this.cameraController = cameraController;
		this.messageHelper = messageHelper;
		UnsubscribeIfNeeded();
		cachedGameState = gameState;
		System.Collections.Generic.List<Player> players = gameState.players;
		// Disconnected players get no slot, but they still receive the kill handler below.
		System.Collections.Generic.List<Player> list = players.Where((Player p) => !p.flags.disconnected).ToList();
		for (int i = 0; i < hudPlayerInfos.Length; i++)
		{
			if (i < list.Count)
			{
				hudPlayerInfos[i].gameObject.SetActive(value: true);
				hudPlayerInfos[i].Init(gameState, list[i], appController, cameraController, messageHelper);
			}
			else
			{
				hudPlayerInfos[i].gameObject.SetActive(value: false);
			}
		}
		// Recentres after the slots are toggled so the visible row stays centred.
		_playerInfosCenterer.CenterPanels();
		for (int j = 0; j < players.Count; j++)
		{
			Player player = players[j];
			player.OnPlayerKilledEvent += OnPlayerKilled;
		}
	}

	private void OnPlayerKilled(Player killer, Player killed, bool finalKill)
	{
		if (killed.IsLocal && !finalKill)
		{
			cameraController.Shake();
		}
		if (finalKill)
		{
			if (killer != null)
			{
				// The camera target is raised 0.3 on the y axis above the player's position.
				cameraController.OverrideCameraTarget = (killer.pos + new Vec2(0.0, 0.3)).ToUnityVector();
				LaunchKO(killer);
				return;
			}
			Player firstConnectedPlayer = cachedGameState.GetFirstConnectedPlayer();
			if (firstConnectedPlayer != null)
			{
				cameraController.OverrideCameraTarget = (firstConnectedPlayer.pos + new Vec2(0.0, 0.3)).ToUnityVector();
				LaunchKO(firstConnectedPlayer);
			}
			else
			{
				Debug.LogError("No player found to zoom to on KO screen");
			}
		}
	}

	private void LaunchKO(Player player)
	{
		// Invoke runs on scaled time, so at a scale of 0.3 the 2-second delay lasts about 6.7 real
		// seconds before HideKOTitle restores a scale of 1.
		Time.timeScale = 0.3f;
		LevelProcessContext.PlayKo(player);
		cameraController.ZoomIn();
		_koTitle.SetActive(value: true);
		Invoke("HideKOTitle", 2f);
	}

	private void HideKOTitle()
	{
		Time.timeScale = 1f;
		_koTitle.SetActive(value: false);
	}
}
