namespace SOLVEDEX
{
	/// <summary>
	/// Base of the continuations that screens pass to promotion popups.
	/// </summary>
	public abstract class ApplicationWrapperBase : IActionWrapper
	{
		public abstract void ActionResultHandler(int result);
	}
}
