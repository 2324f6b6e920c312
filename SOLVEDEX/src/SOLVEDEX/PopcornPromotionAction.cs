/*
 * Promotion action with no parameters: it opens the popcorn screen when the popcorn manager
 * reports isAvailable, and otherwise shows the not-available popup instead.
 */
using SOLVEDEX;

/// <summary>
/// PromoAction<PopcornPromotionAction> => action: "show_popcorn"
/// </summary>

namespace SOLVEDEX
{
	public class PopcornPromotionAction : IPromotionAction
	{
		public PopcornPromotionAction()
		{
		}

		public void Deserialize(string json)
		{
		}

		public void Execute(AppController controller, IActionWrapper wrapper)
		{
			if(controller.PopcornManager.isAvailable){
				controller.ScreensManager.ShowScreen(new PopcornScreenParams());
			}else{
				controller.PopupManager.ShowPopcornNotAvailablePopup();
			}
		}

		public void RollBack(AppController controller, IActionWrapper wrapper)
		{
		}
	}
}
