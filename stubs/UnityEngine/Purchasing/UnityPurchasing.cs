// Stand-in for UnityEngine.Purchasing.UnityPurchasing (Unity IAP 1.x, not available off-device): starts the store for a listener; the
// stand-in store (StandInStore) answers on the next engine frame.
namespace UnityEngine.Purchasing
{
    public abstract class UnityPurchasing
    {
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            StandInStore.Initialize(listener, builder);
        }
    }
}
