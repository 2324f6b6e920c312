/*
 * Promotion action that PromotionManager maps to "show_upgrade_character"; Deserialize ignores its
 * input and RollBack does nothing.
 */
using UnityEngine;

/// <summary>
/// PromoAction<UpgradeCharacterAction> => action: "show_upgrade_character"
/// </summary>

namespace SOLVEDEX
{
	public class UpgradeCharacterAction : IPromotionAction
	{
		public UpgradeCharacterAction()
		{
		}

		public void Deserialize(string json)
		{
		}

		public void Execute(AppController controller, IActionWrapper wrapper)
		{
			Debug.LogError("UpgradeCharacterAction stub");
		}

		public void RollBack(AppController controller, IActionWrapper wrapper)
		{
		}
	}
}
