/*
 * Mutes or unmutes the mixer named by AudioManagerSettings.masterMixerName.
 */
namespace Minovo.Core.Systems.Audiomanager.Commands
{
	public class MuteVolumeMaster : MuteVolume
	{
		public MuteVolumeMaster( bool mute ) : base( AudioManagerSettings.masterMixerName, mute )
		{
		}
	}
}
