/*
 * Promotion action that opens the arena selection screen when executed. It takes no parameters:
 * Deserialize only logs the raw parameter string, and RollBack does nothing.
 */
using UnityEngine;
// ReSharper disable once RedundantUsingDirective
using BWMiniJSON;
using SOLVEDEX;

/// <summary>
/// PromoAction<ShowArenaSelectBoardPromotionAction> => action: "show_arena_select"
/// </summary>

// ReSharper disable once CheckNamespace
namespace SOLVEDEX
{
	public class ShowArenaSelectBoardPromotionAction : IPromotionAction
	{
		public ShowArenaSelectBoardPromotionAction()
		{
		}

		public void Deserialize(string json)
		{
			Debug.LogFormat("parsing parameters: {0}", json);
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
