/*
 * Removes every audio source by calling AudioManager.RemoveSourcesAll on Execute.
 */
namespace Minovo.Core.Systems.Audiomanager.Commands
{
	public class RemoveAll : AudioManagerCommand
	{
		public override void Execute( AudioManager instance )
		{
			instance.RemoveSourcesAll();
		}
	}
}
