/// <summary>
/// PromoAction<BuyCharacterAction> => action: "show_buy_character" (shows the CharacterSelectionScreen)
/// </summary>

namespace SOLVEDEX
{
	public class BuyCharacterAction : IPromotionAction
	{
		public void Deserialize(string json)
		{
		}

		public void Execute(AppController controller, IActionWrapper wrapper)
		{
			controller.ScreensManager.ShowScreen(new CharacterSelectionScreenParams());
		}

		public void RollBack(AppController controller, IActionWrapper wrapper)
		{
		}
	}
}
