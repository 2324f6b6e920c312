// Stand-in for UnityEngine.Purchasing.InitializationFailureReason (Unity IAP 1.x, not available off-device): why the store didn't start.
namespace UnityEngine.Purchasing
{
    public enum InitializationFailureReason { PurchasingUnavailable, NoProductsAvailable, AppNotKnown }
}
