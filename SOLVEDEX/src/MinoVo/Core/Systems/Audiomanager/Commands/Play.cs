/*
 * Holds one AudioData and passes it to AudioManager.Play on Execute. The data is taken from a
 * context through AudioManagerSettings, built from a sound name and loop flag, or given directly.
 */
using Minovo.Core.Components;

namespace Minovo.Core.Systems.Audiomanager.Commands
{
	public class Play : AudioManagerCommand
	{
		private readonly AudioData	_audioData;

		public Play( IContext context )
		{
			_audioData = AudioManagerSettings.GetAudioData( context );
		}

		public Play( string soundName, bool loop ) : this( AudioData.Create( soundName, loop ) )
		{
		}

		public Play( AudioData audioData )
		{
			_audioData = audioData;
		}

		public override void Execute( AudioManager instance )
		{
			instance.Play( _audioData );
		}
	}
}
