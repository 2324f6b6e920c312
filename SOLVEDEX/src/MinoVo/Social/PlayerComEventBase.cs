/*
 * Base for player-to-player social events: DeserializeEvent builds the concrete subclass for an
 * inbox entry, fills the common fields, then passes the nested data to that subclass's
 * DeserializeData. Serialize emits only title and message for sending.
 */
using System.Collections.Generic;
using BWMiniJSON;
using UnityEngine;

namespace MinoVo.Social
{
    public abstract class PlayerComEventBase
    {
        /// <summary>
        /// Keys are the part after the first dot of an entry's "event" value; unlisted names are
        /// logged and the entry yields null.
        /// </summary>
        private static readonly Dictionary<string, System.Type> _eventStringToTypeMap = new Dictionary<string, System.Type>
        {
            {"FriendshipAccepted", typeof (FriendshipAcceptedEvent)},
            {"MatchInvitation", typeof (MatchInvitationEvent)},
            {"Gift", typeof (GiftEvent)},
        };

        public long CreationTimestamp { get; private set; }
        public string FromPlayerId { get; set; } // player id of player who sent the event
        public string Title { get; set; }
        public string Message { get; set; }

        public abstract PlayerComEventType EventType { get; }

        public virtual void DeserializeData(Dictionary<string, object> data)
        {

        }

        public virtual Dictionary<string, string> Serialize()
        {
            return new Dictionary<string, string>
            {
                { "title", Title },
                { "message", Message }
            };
        }

        public static PlayerComEventBase DeserializeEvent(Dictionary<string, object> eventDict)
        {
            string eventTypeString = eventDict["event"] as string;
            // Keeps the segment after the first dot, e.g. "A.Gift" gives "Gift"; a value with no
            // dot throws IndexOutOfRangeException.
            eventTypeString = eventTypeString.Split('.')[1];
            System.Type eventType;
            _eventStringToTypeMap.TryGetValue(eventTypeString, out eventType);
            if (eventType == null)
            {
                Debug.LogErrorFormat("Event type {0} not found", eventTypeString);
                return null;
            }

            // Activator needs a public parameterless constructor on each mapped subclass.
            var eventBase = (PlayerComEventBase)System.Activator.CreateInstance(eventType);
            eventBase.FromPlayerId = eventDict["from_uid"] as string;
            eventBase.CreationTimestamp = System.Convert.ToInt64(eventDict["created_at"]);

            eventBase.Title = eventDict["title"] as string;
            eventBase.Message = eventDict["message"] as string;

            string dataJsonString = eventDict["data"] as string;
            // The data field arrives as a JSON string; if it does not parse to an object,
            // DeserializeData receives null.
            var data = Json.Deserialize(dataJsonString) as Dictionary<string, object>;

            eventBase.DeserializeData(data);

            return eventBase;
        }
    }
}
