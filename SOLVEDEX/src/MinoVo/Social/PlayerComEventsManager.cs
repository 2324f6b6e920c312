/*
 * Sends social events to other players and reads the player's inbox through an RPC service.
 * Sending queues one request per event, each addressed to every given player id, then executes the
 * queue once. Reading queues an inbox request; on success each entry is deserialized and passed to
 * the handler registered for its EventType, and the optional callback then receives the success
 * flag.
 */
using System;
using System.Collections.Generic;
using BWMiniJSON;
using UnityEngine;

namespace MinoVo.Social
{
    public class PlayerComEventsManager
    {
        private readonly IRPCService _rpcService;
        private readonly Dictionary<PlayerComEventType, IPlayerComEventHandler> _eventStringToProcessorMap =
            new Dictionary<PlayerComEventType, IPlayerComEventHandler>();

        public PlayerComEventsManager(IRPCService rpcService)
        {
            _rpcService = rpcService;
        }

        public void AddEventHandler(PlayerComEventType playerComEventType, IPlayerComEventHandler handler)
        {
            // Dictionary.Add throws when a type already has a handler, so each event type takes
            // exactly one.
            _eventStringToProcessorMap.Add(playerComEventType, handler);
        }

        public void SendEvent(PlayerComEventBase playerComEventToSend, List<string> sendToUids)
        {
            SendEvents(new List<PlayerComEventBase> { playerComEventToSend }, sendToUids);
        }

        public void SendEvents(List<PlayerComEventBase> itemEventsToSend, List<string> sendToUids)
        {
            foreach (PlayerComEventBase sendItemEvent in itemEventsToSend)
            {
                // Every recipient maps to the same serialized dictionary instance holding the
                // event's title and message.
                var eventData = new Dictionary<string, Dictionary<string, string>>();
                Dictionary<string, string> serializedEvent = sendItemEvent.Serialize();
                foreach (string playerId in sendToUids)
                {
                    eventData[playerId] = serializedEvent;
                }

                string eventType = sendItemEvent.EventType.ToString();
                RPCRequest request = RPCFactory.SendEvents(eventType, eventData);
                _rpcService.AddRequest(request);
            }

            // Requests are only queued inside the loop; ExecuteRequests runs once afterwards, even
            // when the event list is empty.
            _rpcService.ExecuteRequests();
        }

        public void GetAllEvents(Action<bool> callback = null)
        {
            GetEvents("INBOX", callback);
        }

        public void GetEventsOfType(Type eventType, Action<bool> callback = null)
        {
            // Uses the simple class name, e.g. typeof(GiftEvent) gives "INBOX.GiftEvent".
            string eventTypeStr = string.Format("INBOX.{0}", eventType.Name);
            GetEvents(eventTypeStr, callback);
        }

        private void GetEvents(string eventTypeStr, Action<bool> callback)
        {
            RPCRequest request = RPCFactory.GetInbox(eventTypeStr, true, (respose) =>
            {
                if (respose.Success)
                {
                    ProcessGetInboxResponse(respose);
                }
                else
                {
                    Debug.LogErrorFormat("Request for inbox events of type {0} failed", eventTypeStr);
                }
                // Runs whether or not the request succeeded, after any processing of the entries.
                callback.SafeInvoke(respose.Success);
            });
            _rpcService.AddRequest(request);
            _rpcService.ExecuteRequests();
        }

        private void ProcessGetInboxResponse(RPCResponse response)
        {
            var resultList = response.Result as List<object>;
            Debug.Log(resultList.ToText("<color=yellow>ProcessGetInboxResponse</color>"));
            // Entries that fail to deserialize are skipped; entries with no registered handler are
            // logged and dropped.
            foreach (Dictionary<string, object> eventDict in resultList)
            {
                PlayerComEventBase eventItem = PlayerComEventBase.DeserializeEvent(eventDict);
                if (eventItem == null)
                {
                    continue;
                }
                IPlayerComEventHandler handler;
                _eventStringToProcessorMap.TryGetValue(eventItem.EventType, out handler);
                if (handler != null)
                {
                    handler.HandleEvent(eventItem);
                }
                else
                {
                    Debug.LogErrorFormat("Handler not found for event of type {0}", eventItem.EventType);
                }
            }
        }
    }
}
