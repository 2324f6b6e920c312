/*
 * Builds the arena list from config, sorted by SortOrder, and works out which room of each arena
 * queue is active now. Each queue is a rotation of rooms, each shown for its ShowtimeInHours. The
 * current timestamp taken modulo the whole rotation length gives the position inside that
 * rotation. When the stored room has expired, the constructor picks the room covering that
 * position, sets its end time and writes its index back to the player game. Afterwards
 * GetRoomBySequence moves to the next room, wrapping around, each time the active room's end time
 * has passed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using MinoVo;
using MinoVo.Core;
using PBConfig;
using PBGame;

public class ArenaManager
{
	private readonly PlayerGameImpl _playerGame;
	private readonly TimeManager _timeManager;

	/// <summary>
	/// Filled in config order, then sorted by SortOrder at the end of the constructor.
	/// </summary>
	private List<ArenaConfig>                      _arenas;
	/// <summary>
	/// Holds every room sequence from config, including those no arena references; the queue
	/// lookups at the end search it.
	/// </summary>
	private readonly List<RoomSequenceConfig>                 _queues;
	/// <summary>
	/// Keyed by queue uid, in config room order. Rooms with no player state or no room config are
	/// skipped, so a list index can differ from the index in queueConfig.Rooms.
	/// </summary>
	private readonly Dictionary<string, List<RoomState>> _roomStatesBySequenceId;
	private Dictionary<string, RoomConfig> _roomsConfig;

	public ArenaManager(IConfig config, PlayerGameImpl playerGame, TimeManager timeManager)
	{
		_playerGame = playerGame;
		_timeManager = timeManager;

		// pull all the arenas from the config
		_arenas = new List<ArenaConfig> ();
		var configArenas = config.Get<ArenaConfig> () as Dictionary<string, ArenaConfig>;

		// Get all the room states keyed by sequence ids
		_roomStatesBySequenceId = new Dictionary<string, List<RoomState>> ();
		var roomSequenceConfigs = config.Get<RoomSequenceConfig> () as Dictionary<string, RoomSequenceConfig>;
		_roomsConfig = config.Get<RoomConfig> () as Dictionary<string, RoomConfig>;
		_queues = new List<RoomSequenceConfig> ();
		foreach (var queue in roomSequenceConfigs.Values) {
			_queues.Add (queue);
		}

		double currentTime = _timeManager.CurrentTimeStamp ();

		foreach (var arena in configArenas.Values) {
			_arenas.Add (arena);

			// Get all the room states keyed by sequence ids
			foreach (var queue in arena.Queues) {
				if(!roomSequenceConfigs.ContainsKey(queue))
					continue;

				var queueConfig = roomSequenceConfigs [queue];

				if (!_roomStatesBySequenceId.ContainsKey (queue))
					_roomStatesBySequenceId [queue] = new List<RoomState> ();
					
				// Get the actual room
				int roomIndex = _playerGame.GetRoomIndex (queue);
				// Despite its name, this sums the showtimes in seconds, giving the length of one
				// full rotation.
				var totalRoomIdx = 0;
				// get all the current room states
				for (int i = 0; i < queueConfig.Rooms.Count; i++) {
					var roomUid = queueConfig.Rooms [i];
					// State is keyed by queue, room and position, e.g. "q1_r2_0", so a room listed
					// twice in one queue keeps two separate states.
					var roomState = _playerGame.GetRoomState (GetSequenceId (queue, roomUid, i), roomUid);
					if (roomState == null)
						continue;
					if(!_roomsConfig.ContainsKey(roomUid))
						continue;
					
					var roomConfig = _roomsConfig [roomUid];
					// E.g. ShowtimeInHours 1.5 gives 5400 seconds if SECONDS_IN_AN_HOUR is 3600.
					totalRoomIdx += Mathf.FloorToInt (Util.SECONDS_IN_AN_HOUR * (float)roomConfig.ShowtimeInHours);

					_roomStatesBySequenceId [queue].Add (roomState);
				}

				// Offset into the current rotation, e.g. rooms of 7200 and 3600 seconds (cycle
				// 10800) at timestamp 25200 give 3600.
				var secondsDelta = currentTime % totalRoomIdx;

				// An index past the end of the list also counts as expired.
				if (!IsRoomStillValid (queue, roomIndex)) {
					// The lambda takes each room's duration off the captured secondsDelta until
					// one covers it. With durations 7200 and 3600 and delta 9000, the first room
					// fails (delta becomes 1800) and the second is chosen, so secondsDelta ends as
					// the offset inside the chosen room.
					var newRoom = _roomStatesBySequenceId [queue].FirstOrDefault (a => {
						var roomConfig = _roomsConfig [a.RoomUid];
						var duration =  Mathf.FloorToInt (Util.SECONDS_IN_AN_HOUR * (float)roomConfig.ShowtimeInHours);
						
						bool found = secondsDelta < duration;
						if(!found)
							secondsDelta -= duration;

						return found;
					});

					if(newRoom != null) {
						roomIndex = _roomStatesBySequenceId [queue].IndexOf (newRoom);
						// Session fields are cleared only when the chosen room's previous end time
						// has passed.
						if(!IsRoomStillValid(newRoom)) {
							newRoom.SessionCoinsEarned = 0;
							newRoom.isClaimRewardCollected = false;
						}
						UpdateRoomStateEndTime (newRoom, secondsDelta);
					}
				}

				// Should never get here but just to be safe.
				if(roomIndex < 0) {
					roomIndex = 0;
					var currentRoom = _roomStatesBySequenceId [queue] [roomIndex];
					UpdateRoomStateEndTime (currentRoom, secondsDelta);
					currentRoom.SessionCoinsEarned = 0;
					currentRoom.isClaimRewardCollected = false;
				}
				// Persists the chosen index so GetRoomBySequence starts from it.
				_playerGame.UpdateRoomIndex (queue, roomIndex);
			}
		}
		_arenas.Sort ((a1, a2) => {
			return a1.SortOrder.CompareTo (a2.SortOrder);
		});
	}

	public ArenaConfig SelectedArenaConfig { get; set; }

	/// <summary>
	/// E.g. ("q1", "r2", 0) gives "q1_r2_0".
	/// </summary>
	public string GetSequenceId(string queueId, string roomId, int idx)
	{
		return string.Format ("{0}_{1}_{2}", queueId, roomId, idx);
	}

	private bool IsRoomStillValid(string queue, int roomIdx)
	{
		if (roomIdx > _roomStatesBySequenceId [queue].Count - 1)
			return false;
		var roomState = _roomStatesBySequenceId [queue] [roomIdx];
		return IsRoomStillValid (roomState);
	}

	private bool IsRoomStillValid(RoomState roomState)
	{
		// A room ending exactly now is already expired.
		return roomState.EndTime > _timeManager.CurrentTimeStamp();
	}

	/// <summary>
	/// Sets RemainingTime to the room's showtime minus secondsDelta, and EndTime to now plus that
	/// remainder. With an offset of 1800 into a 3600 second room, 1800 seconds remain.
	/// </summary>
	private void UpdateRoomStateEndTime(RoomState currentRoom, double secondsDelta)
	{
		var currentTime = _timeManager.CurrentTimeStamp();
		var roomConfig = _roomsConfig [currentRoom.RoomUid];
		var secondsInTheSequence = Mathf.FloorToInt (Util.SECONDS_IN_AN_HOUR * (float)roomConfig.ShowtimeInHours);
		currentRoom.RemainingTime = secondsInTheSequence - secondsDelta;
		currentRoom.EndTime = currentTime + currentRoom.RemainingTime;
	}


	/// <summary>
	/// Advances at most one room per call. The expired room and the next one both get their session
	/// fields reset, and the next room gets its full showtime counted from now (offset 0). The
	/// index wraps with the modulo.
	/// </summary>
	public RoomState GetRoomBySequence(string sequenceId)
	{
		int roomIdx = _playerGame.GetRoomIndex(sequenceId);
		var room = _roomStatesBySequenceId [sequenceId] [roomIdx];
		if (room.EndTime <= _timeManager.CurrentTimeStamp ()) {
			room.SessionCoinsEarned = 0;
			room.isClaimRewardCollected = false;
			roomIdx = (roomIdx + 1) % _roomStatesBySequenceId [sequenceId].Count;
			room = _roomStatesBySequenceId [sequenceId] [roomIdx];
			UpdateRoomStateEndTime (room, 0);
			room.SessionCoinsEarned = 0;
			room.isClaimRewardCollected = false;
			_playerGame.UpdateRoomIndex (sequenceId, roomIdx);
		}
		return room;
	}

	public IEnumerator<ArenaConfig> GetEnumerator(){
		return _arenas.GetEnumerator ();
	}

	public ArenaConfig GetArena(int idx){
		return _arenas[idx];
	}

	/// <summary>
	/// Returns the live sorted list, not a copy.
	/// </summary>
	public List<ArenaConfig> GetAllArenas(){
		return _arenas;
	}

	public int ArenaCount(){
		return _arenas.Count;
	}

	/// <summary>
	/// Returns -1 when no arena has that uid.
	/// </summary>
	public int IndexOf(string arenaUid){
		return _arenas.FindIndex (a => string.Equals (a.Uid, arenaUid));
	}

	public List<string> GetRoomsForQueue(string queueId)
	{
		// Find returns null for an unknown queue, so reading Rooms then throws
		// NullReferenceException.
		return _queues.Find (a => string.Equals (a.Uid, queueId)).Rooms;
	}

	public RoomSequenceConfig GetQueueById(string queueId)
	{
		// Returns null when no sequence has that uid.
		return _queues.Find (a => string.Equals (a.Uid, queueId));
	}
}
