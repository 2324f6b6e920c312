using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;

namespace SOLVEDEX
{
	/// <summary>
	/// Matchmaking lobby of a player-vs-player room: one slot per player (bots included) by id,
	/// the free slots wait for players.
	/// </summary>
	public class PvpLobbyScreenController : BaseLobbyScreenController
	{
		[SerializeField]
		private TextMeshProUGUI[] _playerNames;

		[SerializeField]
		protected CharacterImage[] _characterImages;

		protected override void UpdatePlayerList()
		{
			if (NetLogic == null)
			{
				return;
			}

			List<NetPlayer> actors = NetLogic.LobbyLogic.LobbyActors.OrderBy(p => p.id).ToList();
			for (int i = 0; i < _playerNames.Length; i++)
			{
				if (i < actors.Count)
				{
					_playerNames[i].text = actors[i].nickname;
					if (string.IsNullOrEmpty(actors[i].skinOverride))
					{
						_characterImages[i].Setup(actors[i].characterUid, CharacterPrefabType.UISkin, true, actors[i].tier);
					}
					else
					{
						_characterImages[i].SetupOverrideUiSkin(actors[i].characterUid, actors[i].skinOverride);
					}
				}
				else
				{
					_playerNames[i].text = AppController.LocalizationManager.getLocalizedText("LOBBY_WAITING");
					_characterImages[i].Clear();
				}
			}
		}
	}
}
