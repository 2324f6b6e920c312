// Stand-in for the vendor's private analytics uploader, Mit_Goliath_Native.GoliathManager (not on
// NuGet): the base of the game's analytics wrapper, with the settings it fills in. The uploader
// sends to the vendor's endpoint, not reachable off-device: the events stay in its queue (Posted) and
// each one is logged.
using System.Collections.Generic;
using UnityEngine;

namespace Mit_Goliath_Native
{
    public class GoliathManager : MonoBehaviour
    {
        public string gameId, gameName, apikeyDevelopment, apikeyProduction, hmacKeyDevelopment, hmacKeyProduction, endpointUrl, version;
        public int maxNumberOfEventsPerPackage;

        protected virtual void Awake() { }

        public void SetUserId(string userId) { }

        public static readonly List<KeyValuePair<string, Dictionary<string, object>>> Posted = new List<KeyValuePair<string, Dictionary<string, object>>>();

        public void PostEvent(string eventName, Dictionary<string, object> eventData)
        {
            Posted.Add(new KeyValuePair<string, Dictionary<string, object>>(eventName, eventData));
            Debug.Log("analytics: " + eventName);
        }

        public void PostClientInitEvent(int pushNotificationsEnabled, string pushToken, string facebookId, string facebookIdForBusiness,
            string googlePlusId, string googleGamerId, string a, string b, string c, int d, string userId, string sessionId)
        {
            PostEvent("client_init", new Dictionary<string, object> { { "user_id", userId }, { "session_id", sessionId } });
        }
    }
}
