/*
 * Sets the named mixer's volume to -80 when muting, else to 20.
 */
namespace Minovo.Core.Systems.Audiomanager.Commands
{
	public class MuteVolume : SetVolume
	{
		public MuteVolume( string mixerName, bool mute ) : base( mute ? -80f : 20f, mixerName )
		{
		}
	}
}
