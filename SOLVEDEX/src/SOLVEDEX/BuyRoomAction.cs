/// <summary>
/// PromoAction<BuyRoomAction> => action: "show_buy_room" (shows the ArenaSelectionScreen)
/// </summary>

namespace SOLVEDEX
{
	public class BuyRoomAction : IPromotionAction
	{
		public void Deserialize(string json)
		{
		}

		public void Execute(AppController controller, IActionWrapper wrapper)
		{
			controller.ScreensManager.ShowScreen(new ArenaSelectionScreenParams());
		}

		public void RollBack(AppController controller, IActionWrapper wrapper)
		{
		}
	}
}
