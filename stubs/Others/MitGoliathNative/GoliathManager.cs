// Stand-in for the vendor's private analytics uploader, Mit_Goliath_Native.GoliathManager (not on
// NuGet): the base of the game's analytics wrapper, with the settings it fills in. The uploader
// sends to the vendor's endpoint, not reachable off-device, so events are not sent.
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

        public void PostEvent(string eventName, Dictionary<string, object> eventData) { }

        public void PostClientInitEvent(int pushNotificationsEnabled, string pushToken, string facebookId, string facebookIdForBusiness,
            string googlePlusId, string googleGamerId, string a, string b, string c, int d, string userId, string sessionId) { }
    }
}
