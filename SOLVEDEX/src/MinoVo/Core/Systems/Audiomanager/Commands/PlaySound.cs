/*
 * Play command whose sound-name constructor loops only when loop is passed as true; the other
 * constructors pass their data through.
 */
using Minovo.Core.Components;

namespace Minovo.Core.Systems.Audiomanager.Commands
{
	public class PlaySound : Play
	{
		public PlaySound( IContext context ) : base( context )
		{
		}

		public PlaySound( string soundName, bool loop = false ) : base( soundName, loop )
		{
		}

		public PlaySound( AudioData audioData ) : base( audioData )
		{
		}
	}
}
