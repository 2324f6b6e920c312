/*
 * Promotion action that opens another promotion by uid. Deserialize reads "promotion_uid", and
 * Execute asks PromotionManager for the best passing config with that name and shows it in the
 * promotion popup.
 */
using System.Collections;
using System.Collections.Generic;
using BWMiniJSON;
using UnityEngine;

/// <summary>
/// PromoAction<ShowPromotionAction> => action: "show_promotion"
/// </summary>

public class ShowPromotionAction : SOLVEDEX.IPromotionAction
{
    private string _promotionName;

    public ShowPromotionAction()
    {
    }

    public void Deserialize(string json)
    {
        _promotionName = (Json.Deserialize(json) as IDictionary)["promotion_uid"] as string;
    }

    public void Execute(SOLVEDEX.AppController controller, SOLVEDEX.IActionWrapper wrapper)
    {
		Debug.Log ("ShowPromotionAction");
        // If no config has that Uid or none passes IsPassFilter, GetPromoModalConfigByName returns
        // null, and the popup receives that null.
        controller.PopupManager.ShowPromotionPopup(controller.PromotionManager.GetPromoModalConfigByName(_promotionName), null);
    }

    public void RollBack(SOLVEDEX.AppController controller, SOLVEDEX.IActionWrapper wrapper)
    {
    }
}
