/*
 * Static fan-out to registered IAnalyticsService objects: every log, user id and session call is
 * forwarded through Map to each service in the set. Initialize forwards once, until Restart clears
 * both the flag and the services. One AnalyticsSession is shared by all services. StartSession
 * creates it lazily and hooks its OnSessionEnded, so a pause or quit in the app ends the analytics
 * session too.
 */
namespace MinoVo.Core
{
    using System.Collections.Generic;
    using MinoVo.Core;
    using UnityEngine;

    public class Analytics
    {
        private static AnalyticsSession _session;
        private static bool _initialized;

        /// <summary>
        /// A HashSet, so adding the same service twice registers it once.
        /// </summary>
        private static readonly HashSet<IAnalyticsService> Services = new HashSet<IAnalyticsService>();

        public static void AddService(IAnalyticsService service)
        {
            Services.Add(service);
        }

        public static void Initialize(IAppController appController)
        {
            // Later calls do nothing, so services added after the first Initialize are never
            // initialized here.
            if (_initialized)
            {
                return;
            }

            Services.Map(a => a.Initialize(appController));
            _initialized = true;
        }

        public static void SetUserId(string userId)
        {
            Services.Map(a => a.SetUserId(userId));
        }

        public static void Restart()
        {
            // Afterwards services must be added again and Initialize called again.
            _initialized = false;
            Services.Clear();
        }

        public static void StartSession(string sessionId)
        {
            // Reuses a live session, so a repeated StartSession only changes its id and notifies
            // the services again.
            _session = _session ?? new AnalyticsSession();
            Services.Map(a => a.SetSession(_session));

            // Removing before adding keeps EndSession from being subscribed twice on repeated
            // starts.
            _session.OnSessionEnded -= EndSession;
            _session.OnSessionEnded += EndSession;

            _session.SetSessionId(sessionId);

            Services.Map(a => a.StartSession(sessionId));
        }

        public static void EndSession()
        {
            // Services are told to stop even when there is no session.
            Services.Map(a => a.StopSession());

            if (_session == null)
            {
                return;
            }

            // Disposing unhooks the session's app events; the next StartSession creates a fresh
            // one.
            _session.OnSessionEnded -= EndSession;
            _session.Dispose();
            _session = null;
        }

        public static string GetSessionId()
        {
            return _session != null ? _session.GetSessionId() : string.Empty;
        }

        public static void LogClientInit(string userId, int pushNotificationsEnabled, string pushToken, string facebookId, string facebookIDforBusiness, string googlePlusId, string googleGamerId)
        {
            Services.Map(a =>
                             a.LogClientInit(userId, pushNotificationsEnabled, pushToken, facebookId, facebookIDforBusiness, googlePlusId, googleGamerId));
        }

        public static void LogEvent(string eventName)
        {
            Services.Map(a => a.LogEvent(eventName));
        }

        public static void LogEvent(string eventName, Dictionary<string, object> eventData)
        {
            Services.Map(a => a.LogEvent(eventName, eventData));
        }

        public static void LogIapCurrency(string transactionId, string productId, int quantity, double price, string currency, string receiptPurchaseData, string signature = null)
        {
            Services.Map(a => a.LogIapCurrency(transactionId, productId, quantity, price, currency, receiptPurchaseData, signature));
        }

        public static void LogTransaction(string transactionId, string productId, string family, int quantity, double price, string receiptPurchaseData, string signature = null)
        {
            Services.Map(a => a.LogTransaction(transactionId, productId, family, quantity, price, receiptPurchaseData, signature));
        }

        /// <summary>
        /// Calls are compiled away unless SOLVEDEX_DEBUG or ANALYTICS_LOG is defined.
        /// </summary>
        [System.Diagnostics.Conditional("SOLVEDEX_DEBUG")]
        [System.Diagnostics.Conditional("ANALYTICS_LOG")]
        protected static void Log(string message, params object[] args)
        {
            Debug.LogFormat(message, args);
        }
    }
}
