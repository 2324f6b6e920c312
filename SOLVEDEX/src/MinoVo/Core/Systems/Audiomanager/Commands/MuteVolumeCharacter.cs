/*
 * Mutes or unmutes the mixer named "Character" through MuteVolume.
 */
namespace Minovo.Core.Systems.Audiomanager.Commands
{
	public class MuteVolumeCharacter : MuteVolume
	{
		public MuteVolumeCharacter( bool mute ) : base( "Character", mute )
		{
		}
	}
}
