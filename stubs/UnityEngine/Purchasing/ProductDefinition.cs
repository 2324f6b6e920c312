// Stand-in for UnityEngine.Purchasing.ProductDefinition (Unity IAP 1.x, not available off-device): a product's store id and type.
namespace UnityEngine.Purchasing
{
    public class ProductDefinition
    {
        public ProductDefinition(string id, ProductType type) { this.id = id; this.type = type; }

        public string id { get; }
        public ProductType type { get; }
    }
}
