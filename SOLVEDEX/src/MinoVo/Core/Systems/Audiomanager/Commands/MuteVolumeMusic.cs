/*
 * Mutes or unmutes the mixer named "Music" through MuteVolume.
 */
namespace Minovo.Core.Systems.Audiomanager.Commands
{
	public class MuteVolumeMusic : MuteVolume
	{
		public MuteVolumeMusic( bool mute ) : base( "Music", mute )
		{
		}
	}
}
