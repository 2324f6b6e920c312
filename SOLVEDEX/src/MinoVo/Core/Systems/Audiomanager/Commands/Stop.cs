/*
 * Stops a sound by name on Execute; the context constructor looks up the name through
 * AudioManagerSettings once, at construction.
 */
using Minovo.Core.Components;

namespace Minovo.Core.Systems.Audiomanager.Commands
{
	public class Stop : AudioManagerCommand
	{
		private readonly string _soundName;

		public Stop( string soundName )
		{
			_soundName = soundName;
		}

		public Stop( IContext context ) : this( AudioManagerSettings.GetAudioData( context ).soundName )
		{
		}

		public override void Execute( AudioManager instance )
		{
			instance.Stop( _soundName );
		}
	}
}
