/*
 * Play command whose sound-name constructor always requests looping; the other constructors pass
 * their data through unchanged.
 */
using Minovo.Core.Components;

namespace Minovo.Core.Systems.Audiomanager.Commands
{
	public class PlayMusic : Play
	{
		public PlayMusic( IContext context ) : base( context )
		{
		}

		public PlayMusic( string soundName ) : base( soundName, true )
		{
		}

		public PlayMusic( AudioData audioData ) : base( audioData )
		{
		}
	}
}
