/*
 * Command that, when executed, tells the given PopcornManager its event completed.
 */
namespace MinoVo.Core.Popcorn.Commands
{
	public class CompletedEvent : PopcornCommand
	{
		public override void Execute(PopcornManager instance)
		{
			instance.CompletePopcornEvent();
		}
	}
}
