using System.Collections.Generic;

namespace MinoVo.Core
{
    /// <summary>
    /// One analytics back end that the static Analytics facade fans out to.
    /// </summary>
    public interface IAnalyticsService
    {
        void Initialize(IAppController appController);
        void SetUserId(string userId);
        void SetSession(ISession session);
        void StartSession(string sessionId);
        void StopSession();
        void LogEvent(string eventName);
        void LogEvent(string eventName, Dictionary<string, object> eventData);
        void LogIapCurrency(string transactionId, string productId, int quantity, double price, string currency, string receiptPurchaseData, string signature);
        void LogTransaction(string transactionId, string productId, string family, int quantity, double price, string receiptPurchaseData, string signature);
        void LogClientInit(string userId, int pushNotificationsEnabled, string pushToken, string facebookId, string facebookIDforBusiness, string googlePlusId, string googleGamerId);
    }
}
