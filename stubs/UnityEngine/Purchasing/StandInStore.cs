// Stand-in for the app store behind Unity IAP (Unity IAP 1.x, not available off-device): it
// answers like a real store, one engine frame after each request. Initialization succeeds with
// the registered products. A purchase is unpaid (OnPurchaseFailed, PaymentDeclined) unless a test
// has set TestPaid; then the listener's ProcessPurchase gets the product with a receipt and a
// transaction id, and a Pending purchase stays open until ConfirmPendingPurchase.
using System;
using System.Collections.Generic;
using UnityEngine.StandIn;

namespace UnityEngine.Purchasing
{
    public sealed class StandInStore : IStoreController, IExtensionProvider
    {
        /// <summary>Set only by tests: purchases then succeed.</summary>
        public static bool TestPaid;

        private static readonly Queue<Action> _replies = new Queue<Action>();
        private static bool _hooked;

        private readonly IStoreListener _listener;
        private readonly List<Product> _pending = new List<Product>();

        private StandInStore(IStoreListener listener, ProductCollection products)
        {
            _listener = listener;
            this.products = products;
        }

        public ProductCollection products { get; }

        internal static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            var all = builder.products.ConvertAll(d => new Product(d)).ToArray();
            var store = new StandInStore(listener, new ProductCollection(all));
            Reply(() => listener.OnInitialized(store, store));
        }

        public void InitiatePurchase(string productId)
        {
            var product = products.WithID(productId) ?? new Product(new ProductDefinition(productId, ProductType.Consumable));
            Reply(() =>
            {
                if (products.WithID(productId) == null) { _listener.OnPurchaseFailed(product, PurchaseFailureReason.ProductUnavailable); return; }
                if (_pending.Contains(product)) { _listener.OnPurchaseFailed(product, PurchaseFailureReason.ExistingPurchasePending); return; }
                if (!TestPaid) { _listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined); return; }
                product.transactionID = Guid.NewGuid().ToString("N");
                product.receipt = "{\"Store\":\"StandInStore\",\"TransactionID\":\"" + product.transactionID + "\",\"Payload\":\"\"}";
                _pending.Add(product);
                if (_listener.ProcessPurchase(new PurchaseEventArgs(product)) == PurchaseProcessingResult.Complete)
                    _pending.Remove(product);
            });
        }

        public void ConfirmPendingPurchase(Product product) { _pending.Remove(product); }

        private static void Reply(Action reply)
        {
            _replies.Enqueue(reply);
            if (_hooked) return;
            _hooked = true;
            Engine.Updated += Flush;
        }

        private static void Flush()
        {
            Engine.Updated -= Flush;
            _hooked = false;
            int n = _replies.Count;
            while (n-- > 0)
            {
                try { _replies.Dequeue()(); }
                catch (Exception e) { Debug.LogException(e); }
            }
        }
    }
}
