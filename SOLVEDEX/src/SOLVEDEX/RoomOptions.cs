/*
 * Holds room settings and turns them into Photon hashtables: a lobby filter for finding rooms, and
 * creation options for new ones. Both use the key "k" for ranked and "rm" for room id. The
 * creation options list those two keys as visible in the lobby, so the filter can match on them.
 */
using ExitGames.Client.Photon;

namespace SOLVEDEX
{
	public class RoomOptions
	{
		public bool visible = true;

		public bool ranked = true;

		public NetRegion region;
		public string name;
		public string roomId;

		public bool devMode;

		public bool withFriends;

		public RoomOptions()
		{
		}

		public ExitGames.Client.Photon.Hashtable MakeFilter()
		{
			var roomFilter = new ExitGames.Client.Photon.Hashtable();

			// A null roomId is left out of the filter, so the filter matches rooms with any room
			// id.
			if (roomId != null)
			{
				roomFilter.Add("rm", roomId);
			}

			roomFilter.Add("k", ranked);
			UnityEngine.Debug.LogWarningFormat("Filter made, ranked = {0} room = {1}", ranked, roomId);

			return roomFilter;
		}

		public ExitGames.Client.Photon.LoadBalancing.RoomOptions MakePhotonRoomOptions(GameCategory gameCategory)
		{
			ExitGames.Client.Photon.Hashtable roomProperties = new ExitGames.Client.Photon.Hashtable();
			roomProperties.Add("k", ranked);
			// This key is added even when roomId is null.
			roomProperties.Add("rm", roomId);

			var options = new ExitGames.Client.Photon.LoadBalancing.RoomOptions
			{
				MaxPlayers = GameModeConfigHelper.GetMaxPlayersCount(gameCategory),
				CustomRoomProperties = roomProperties,
				CustomRoomPropertiesForLobby =  new string[2]{ "k", "rm"},
				IsVisible = visible,
				PublishUserId = true,
				Plugins = new string[1] { "Validator" },
			};

			UnityEngine.Debug.LogFormat("Room options made, ranked = {0} room = {1}", ranked, roomId);

			return options;
		}
	}
}
