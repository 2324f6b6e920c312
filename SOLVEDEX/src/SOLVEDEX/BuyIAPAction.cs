using System.Collections;
using BWMiniJSON;
using UnityEngine.Purchasing;

/// <summary>
/// PromoAction<BuyIAPAction> => action: "buy_iap", parameters { "iap": "<IAPConfig uid>" }
/// Starts the purchase of that product, or opens the store popup when it is not on sale.
/// </summary>

namespace SOLVEDEX
{
	public class BuyIAPAction : IPromotionAction
	{
		private string _iapUid;

		public void Deserialize(string json)
		{
			var parameters = Json.Deserialize(json) as IDictionary;
			_iapUid = parameters != null ? parameters["iap"] as string : null;
		}

		public void Execute(AppController controller, IActionWrapper wrapper)
		{
			Product product = string.IsNullOrEmpty(_iapUid) ? null : controller.IAPManager.GetPurchasableItemByConfigId(_iapUid);
			if (product == null)
			{
				controller.ShortCutToAnAppPopup();
				return;
			}
			controller.IAPManager.InitiatePurchase(product.definition.id);
		}

		public void RollBack(AppController controller, IActionWrapper wrapper)
		{
		}
	}
}
