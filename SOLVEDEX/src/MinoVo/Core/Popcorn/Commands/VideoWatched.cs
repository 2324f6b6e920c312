/*
 * Command that holds a count of completed steps and passes it to PopcornManager.UpdateCurrentSteps
 * on execution.
 */
namespace MinoVo.Core.Popcorn.Commands
{
	public class VideoWatched : PopcornCommand
	{
		int _numStepsCompleted;

		public VideoWatched (int numStepsCompleted)
		{
			_numStepsCompleted = numStepsCompleted;
		}

		public override void Execute (PopcornManager instance)
		{
			instance.UpdateCurrentSteps(_numStepsCompleted);
		}
	}
}
