// Stand-in for UnityEngine.Purchasing.ProductCollection (Unity IAP 1.x, not available off-device): the products the store knows.
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public class ProductCollection
    {
        internal ProductCollection(Product[] products) { all = products; }

        public Product[] all { get; }

        public Product WithID(string id) { return System.Array.Find(all, p => p.definition.id == id); }
    }
}
