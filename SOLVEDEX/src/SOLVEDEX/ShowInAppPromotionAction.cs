/*
 * Promotion action with no parameters that calls the controller's ShortCutToAnAppPopup; rollback
 * does nothing.
 */
using UnityEngine;


namespace SOLVEDEX
{
	public class ShowInAppPromotionAction : IPromotionAction
	{
		public ShowInAppPromotionAction()
		{
		}

		public void Deserialize(string json)
		{
		}

		public void Execute(AppController appController, IActionWrapper wrapper)
		{
            appController.ShortCutToAnAppPopup();
        }

		public void RollBack(AppController controller, IActionWrapper wrapper)
		{
		}
	}
}
