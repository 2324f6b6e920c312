// Stand-in for UnityEngine.Purchasing.IStoreController (Unity IAP 1.x, not available off-device): what the game may ask of the store.
namespace UnityEngine.Purchasing
{
    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(string productId);
        void ConfirmPendingPurchase(Product product);
    }
}
