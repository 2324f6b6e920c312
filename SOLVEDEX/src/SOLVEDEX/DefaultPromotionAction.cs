/// <summary>
/// PromoAction<DefaultPromotionAction> => action: "default" (accepting only closes the popup)
/// </summary>

namespace SOLVEDEX
{
	public class DefaultPromotionAction : IPromotionAction
	{
		public void Deserialize(string json)
		{
		}

		public void Execute(AppController controller, IActionWrapper wrapper)
		{
		}

		public void RollBack(AppController controller, IActionWrapper wrapper)
		{
		}
	}
}
