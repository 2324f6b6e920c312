/*
 * Stores the given mixer names and hands them to AudioManager.RemoveSourcesByMixerName on Execute;
 * params lets callers pass one name or many.
 */
namespace Minovo.Core.Systems.Audiomanager.Commands
{
	public class RemoveByMixerName : AudioManagerCommand
	{
		private readonly string[] _mixerNames;

		public RemoveByMixerName( params string[] mixerNames )
		{
			_mixerNames = mixerNames;
		}

		public override void Execute( AudioManager instance )
		{
			instance.RemoveSourcesByMixerName( _mixerNames );
		}
	}
}
