// Stand-in for UnityEngine.Purchasing.PurchaseEventArgs (Unity IAP 1.x, not available off-device): the product a purchase delivered.
namespace UnityEngine.Purchasing
{
    public class PurchaseEventArgs
    {
        internal PurchaseEventArgs(Product product) { purchasedProduct = product; }

        public Product purchasedProduct { get; }
    }
}
