namespace SOLVEDEX
{
	/// <summary>
	/// What a promotion does when accepted; built by PromotionManager from the config's action name and parameters.
	/// </summary>
	public interface IPromotionAction
	{
		void Deserialize(string json);
		void Execute(AppController controller, IActionWrapper wrapper);
		void RollBack(AppController controller, IActionWrapper wrapper);
	}
}
