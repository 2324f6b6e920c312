/*
 * Promotion action with no parameters that opens the leaderboard screen, skipping the call when
 * the leaderboard is already the current screen; rollback does nothing.
 */
using SOLVEDEX;

/// <summary>
/// PromoAction<ShowLeaderBoardPromotionAction> => action: "show_leaderboard"
/// </summary>

namespace SOLVEDEX
{
	public class ShowLeaderBoardPromotionAction : IPromotionAction
	{
		public ShowLeaderBoardPromotionAction()
		{
		}

		public void Deserialize(string json)
		{
		}

		public void Execute(AppController controller, IActionWrapper wrapper)
		{
            if(!controller.ScreensManager.GetCurrentScreenType().Equals(ScreenType.LeaderboardScreen))
                controller.ScreensManager.ShowScreen(new LeaderboardScreenParams());
		}

		public void RollBack(AppController controller, IActionWrapper wrapper)
		{
		}
	}
}
