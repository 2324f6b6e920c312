/*
 * Base for commands that each apply one action to a PopcornManager passed in at execution.
 */
namespace MinoVo.Core.Popcorn.Commands
{
	#region Parent Class
	public abstract class PopcornCommand
	{
		public abstract void Execute(PopcornManager instance);
	}
	#endregion
}
