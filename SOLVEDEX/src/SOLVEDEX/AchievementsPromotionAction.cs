/// <summary>
/// PromoAction<AchievementsPromotionAction> => action: "show_achievements" (shows the AchievementsScreen)
/// </summary>

namespace SOLVEDEX
{
	public class AchievementsPromotionAction : IPromotionAction
	{
		public void Deserialize(string json)
		{
		}

		public void Execute(AppController controller, IActionWrapper wrapper)
		{
			controller.ScreensManager.ShowScreen(new AchievementsScreenParams());
		}

		public void RollBack(AppController controller, IActionWrapper wrapper)
		{
		}
	}
}
