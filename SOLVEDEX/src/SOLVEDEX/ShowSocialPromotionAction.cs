/*
 * Promotion action with no parameters that opens the social screen on every execution without
 * checking the current screen.
 */
using SOLVEDEX;

/// <summary>
/// PromoAction<ShowSocialPromotionAction> => action: "show_social"
/// </summary>

namespace SOLVEDEX
{
	public class ShowSocialPromotionAction : IPromotionAction
	{
		public ShowSocialPromotionAction()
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
