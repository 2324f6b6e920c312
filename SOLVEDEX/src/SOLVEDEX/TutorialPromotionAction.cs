/*
 * Promotion action with no parameters that shows the tutorial popup, passing null as its argument;
 * rollback does nothing.
 */
using SOLVEDEX;

/// <summary>
/// PromoAction<TutorialPromotionAction> => action: "show_tutorial"
/// </summary>

namespace SOLVEDEX
{
	public class TutorialPromotionAction : IPromotionAction
	{
		public TutorialPromotionAction()
		{
		}

		public void Deserialize(string json)
		{
		}

		public void Execute(AppController controller, IActionWrapper wrapper)
		{
			controller.PopupManager.ShowTutorialPopup(null);
		}

		public void RollBack(AppController controller, IActionWrapper wrapper)
		{
		}
	}
}
