// Stand-in for UnityEngine.Purchasing.Product (Unity IAP 1.x, not available off-device): a store product; receipt and transactionID are
// set when the stand-in store completes a (test-paid) purchase.
namespace UnityEngine.Purchasing
{
    public class Product
    {
        internal Product(ProductDefinition definition) { this.definition = definition; }

        public ProductDefinition definition { get; }
        public ProductMetadata metadata { get; } = new ProductMetadata();
        public string receipt { get; internal set; }
        public string transactionID { get; internal set; }
    }
}
