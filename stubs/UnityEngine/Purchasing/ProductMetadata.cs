// Stand-in for UnityEngine.Purchasing.ProductMetadata (Unity IAP 1.x, not available off-device): the store's localized price. The
// stand-in store has no price list, so the price is 0 with an empty price string and currency.
namespace UnityEngine.Purchasing
{
    public class ProductMetadata
    {
        public decimal localizedPrice { get; } = 0m;
        public string localizedPriceString { get; } = string.Empty;
        public string isoCurrencyCode { get; } = string.Empty;
    }
}
