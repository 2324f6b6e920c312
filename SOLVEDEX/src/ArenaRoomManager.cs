/*
 * Read-only lookups over the room configs, keyed by uid, filtered by visual theme and game
 * category.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MinoVo;
using PBConfig;
using PBGame;

public class ArenaRoomManager
{
	private readonly Dictionary<string, RoomConfig> _roomsConfig;

	public ArenaRoomManager(IConfig config)
	{
		var tempRoomsConfig = config.Get<RoomConfig>();
		_roomsConfig = tempRoomsConfig as Dictionary<string, RoomConfig>;
	}

	public int RoomsCount()
	{
		return _roomsConfig.Values.Count;
	}

	public RoomConfig GetRoomByUid(string Uid)
	{
		RoomConfig room;
		// Returns null for an unknown uid instead of throwing.
		_roomsConfig.TryGetValue (Uid, out room);
		return room;
	}

	public List<RoomConfig> GetAllRoomsForThemeInCategory(string uid, string category)
	{
		IEnumerable<RoomConfig> filteredRooms = _roomsConfig.Values.Where (a => string.Equals (a.VisualThemeUid, uid));
		return filteredRooms.Where (a => string.Equals (a.GameCategory, category)).ToList ();
	}

	public List<RoomConfig> GetAllRoomsForThemes(List<VisualThemeConfig> themes)
	{
		var rooms = new List<RoomConfig> ();
		foreach (var theme in themes) {
			// Rooms are appended in theme order, so a theme listed twice contributes its rooms
			// twice.
			rooms.AddRange (_roomsConfig.Values.Where (a => string.Equals (a.VisualThemeUid, theme.Uid)));
		}
		return rooms;
	}

	public RoomConfig GetFirstRoomForTheme(string uid)
	{
		// The result depends on the dictionary's enumeration order; null if no room uses the
		// theme.
		return _roomsConfig.Values.FirstOrDefault (a => string.Equals (a.VisualThemeUid, uid));
	}
}
