/*
 * Base for audio commands; each subclass acts on a given AudioManager in Execute.
 */
namespace Minovo.Core.Systems.Audiomanager.Commands
{
	public abstract class AudioManagerCommand : AudioManagerConstants
	{
		public abstract void Execute( AudioManager instance );
	}
}
