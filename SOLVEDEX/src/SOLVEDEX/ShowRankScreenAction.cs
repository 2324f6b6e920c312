/*
 * Promotion action with no parameters that opens the rankings screen unless it is already the
 * current screen; rollback does nothing.
 */
using SOLVEDEX;

/// <summary>
/// PromoAction<ShowRankScreenAction> => action: "show_rankscreen"
/// </summary>

namespace SOLVEDEX
{
	public class ShowRankScreenAction : IPromotionAction
	{
		public ShowRankScreenAction()
		{
		}

		public void Deserialize(string json)
		{
		}

		public void Execute(AppController controller, IActionWrapper wrapper)
		{
			if(!controller.ScreensManager.GetCurrentScreenType().Equals(ScreenType.RankingsScreen))
				controller.ScreensManager.ShowScreen(new RankingsScreenParams());
		}

		public void RollBack(AppController controller, IActionWrapper wrapper)
		{
		}
	}
}
