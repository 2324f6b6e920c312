/*
 * Debug panel listing the purchasable products of the 'gems' category. On init it clears the list
 * and then builds one row per product, showing its id, configured name and type label, with a buy
 * button that starts a purchase for that id.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;

namespace SOLVEDEX {
    public class DebugIAPPanelController : DebugPanelController {
        public GameObject productPrefab;
        public ScrollRect productsScrollRect;

        private string selectedCategory = "gems";

        public override void OnInit() {
            base.OnInit();

            // clean items markets
            foreach (Transform child in productsScrollRect.content.transform) {
                // Old rows are removed so that reopening the panel does not duplicate them.
                Destroy(child.gameObject);
            }

            var iapItems = DebugScreenController.AppController.IAPManager.GetPlatformIapConfigs();

            foreach (var product  in DebugScreenController.AppController.IAPManager.GetPurchasableItems(selectedCategory)) {
                // Product names and type codes come from the platform configs, looked up by the
                // store product id.
                var iapItem = iapItems[product.definition.id];
                var productCell = Instantiate(productPrefab);
                var controller = productCell.GetComponentInChildren<DebugIAPProductCellController>();
                controller.Prepare(
                    product.definition.id,
                    iapItem.Name,
                    this.GetProductType(iapItem.ProductType),
                    () => DebugScreenController.AppController.IAPManager.InitiatePurchase(product.definition.id, null)
                );
                // Passing false keeps the prefab's local layout instead of preserving its world
                // position.
                productCell.transform.SetParent(productsScrollRect.content.transform, false);
            }
        }

        /// <summary>
        /// Maps the numeric product type from the config to a label; any code other than 0, 1 or 2
        /// shows INVALID.
        /// </summary>
        private string GetProductType(int value) {
            switch (value) {
                case 0: return "CONSUMABLE";
                case 1: return "NON-CONSUMABLE";
                case 2: return "SUSCRIPTION";
                default: return "INVALID";
            }
        }
    }
}
