/*
 * Holds a match invitation's region, arena, room name and send time, and converts it to and from a
 * string-keyed dictionary using the same four keys in both directions.
 */
using System;
using System.Collections.Generic;

namespace MinoVo.Social {
	public class MatchInviteData {
        public int Region { get; private set; }
        public int GameArena { get; private set; }
        public string RoomName { get; private set; }
	    public double SentTime { get; private set; }
		public MatchInviteData () {
            // The values -1 and a null room mark an empty invite, which IsValid reports as false.
            Region = -1;
            GameArena = -1;
            RoomName = null;
            SentTime = 0;
        }
		public MatchInviteData (int region, string roomName, int gameArena, double sentTime) {
            Region = region;
            GameArena = gameArena;
            RoomName = roomName;
	        SentTime = sentTime;
        }

	    public bool IsValid {
            get { return Region != -1 && GameArena != -1 && !string.IsNullOrEmpty(RoomName); }
        }

        /// <summary>
        /// SentTime is left out of this text.
        /// </summary>
        public override string ToString() {
            return string.Format("region={0} arena={1} roomName={2}", Region, GameArena, RoomName);
        }

        public Dictionary<string, object> Serialize() {
            return new Dictionary<string, object> {
                { "region", Region },
                { "game_arena", GameArena },
                { "room_name", RoomName },
                { "sent_time", SentTime }
            };
        }

        public void Deserialize(Dictionary<string, object> data) {
            // Each key must be present or the indexer throws; Convert also accepts numbers boxed
            // as other numeric types, such as long.
            Region = Convert.ToInt32(data["region"]);
            GameArena = Convert.ToInt32(data["game_arena"]);
            RoomName = Convert.ToString(data["room_name"]);
	        SentTime = Convert.ToDouble(data["sent_time"]);
        }
    }
}
