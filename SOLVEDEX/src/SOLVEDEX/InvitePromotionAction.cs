/*
 * Promotion action with no parameters whose Execute opens the social screen, the same screen
 * ShowSocialPromotionAction opens; its rollback does nothing.
 */
using UnityEngine;
using BWMiniJSON;
using SOLVEDEX;

/// <summary>
/// PromoAction<InvitePromotionAction> => action: "show_invite"
/// </summary>

namespace SOLVEDEX
{
	public class InvitePromotionAction : IPromotionAction
	{
		public InvitePromotionAction()
		{
		}

		public void Deserialize(string json)
		{
		}

		public void Execute(AppController controller, IActionWrapper wrapper)
		{
			controller.ScreensManager.ShowScreen(new SocialScreenParams());
		}

		public void RollBack(AppController controller, IActionWrapper wrapper)
		{
		}
	}
}
