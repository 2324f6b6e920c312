// Stand-in for UnityEngine.Purchasing.ProductType (Unity IAP 1.x, not available off-device): the kind of store product.
namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable = 0, NonConsumable = 1, Subscription = 2 }
}
