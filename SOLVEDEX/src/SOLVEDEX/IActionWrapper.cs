namespace SOLVEDEX
{
	/// <summary>
	/// Continuation run when a promotion chain has finished, with the popup's result.
	/// </summary>
	public interface IActionWrapper
	{
		void ActionResultHandler(int result);
	}
}
