using MinoVo.Core;
using Mit_Goliath_Native;
using System.Collections.Generic;
using System.Globalization;
using MinoVo.Core.Ads;
using Facebook.Unity;

namespace MinoVo.Analytics
{
    public class NorronorAnalyticsWrapper : GoliathManager, IAnalyticsService
    {
        private ISession _session;

        protected void Awake()
        {
        }

        public void Initialize(IAppController appController)
        {
            gameId = "ANALYTICS_GAME_ID";
            gameName = "super_jump_league_mobile";
            apikeyDevelopment = "ANALYTICS_API_KEY_DEV";
            apikeyProduction = "ANALYTICS_API_KEY_PROD";
            hmacKeyDevelopment = "ANALYTICS_HMAC_KEY_DEV";
            hmacKeyProduction = "ANALYTICS_HMAC_KEY_PROD";

            if (AppDefinesConverter.SolvedexDebug && AppDefinesConverter.McDebug)
            {
                endpointUrl = "https://analytics-dev.example";
            }
            else
            {
                endpointUrl = "https://analytics.example";
            }

            version = "v1.0";
            maxNumberOfEventsPerPackage = 10;

            base.Awake();
        }

        public void LogEvent(string eventName)
        {
            PostEvent(eventName, new Dictionary<string, object>());
        }

        public void LogEvent(string eventName, Dictionary<string, object> eventData)
        {
            PostEvent(eventName, eventData);
        }

        public void StartSession(string sessionId)
        {
        }

        public void StopSession()
        {
        }

        public void LogIapCurrency(string transactionId, string productId, int quantity, double price, string currency, string receiptPurchaseData, string signature)
        {
            LogTransaction(transactionId, productId, "currency", quantity, price, receiptPurchaseData, signature);
        }

        public void LogTransaction(string transactionId, string productId, string family, int quantity, double price, string receiptPurchaseData, string signature)
        {
            var purchaseEventData = new Dictionary<string, object>
            {
                {"in_app_purchase_event_id", transactionId},
                { "purchase_value", price.ToString(CultureInfo.InvariantCulture) },
                { "product_id", productId },
                { "product_family", family }
            };

            PostEvent("in_app_purchase", purchaseEventData);
        }

        public void SetSession(ISession session)
        {
            _session = session;
        }

        public void LogClientInit(string userId, int pushNotificationsEnabled, string pushToken, string facebookId, string facebookIDforBusiness, string googlePlusId, string googleGamerId)
        {
            if (_session == null)
            {
                return;
            }

            PostClientInitEvent(pushNotificationsEnabled, pushToken, facebookId
                                    , facebookIDforBusiness, googlePlusId, googleGamerId, string.Empty
                                    , string.Empty, string.Empty, 0
                                    , userId, _session.GetSessionId());
        }

        void IAnalyticsService.SetUserId(string userId)
        {
            SetUserId(userId);
        }
    }
}
