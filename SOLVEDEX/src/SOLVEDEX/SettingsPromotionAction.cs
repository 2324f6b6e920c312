/*
 * Promotion action with no parameters that jumps to the settings popup through the app
 * controller's shortcut; rollback does nothing.
 */
using SOLVEDEX;

/// <summary>
/// PromoAction<SettingsPromotionAction> => action: "show_settings"
/// </summary>

namespace SOLVEDEX
{
	public class SettingsPromotionAction : IPromotionAction
	{
		public SettingsPromotionAction()
		{
		}

		public void Deserialize(string json)
		{
		}

		public void Execute(AppController controller, IActionWrapper wrapper)
		{
			controller.ShortCutToSettingsPopup();	
		}

		public void RollBack(AppController controller, IActionWrapper wrapper)
		{
		}
	}
}
