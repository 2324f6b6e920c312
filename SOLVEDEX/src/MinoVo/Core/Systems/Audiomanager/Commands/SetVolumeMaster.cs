/*
 * Sets the volume of the mixer named by AudioManagerSettings.masterMixerName.
 */
namespace Minovo.Core.Systems.Audiomanager.Commands
{
	public class SetVolumeMaster : SetVolume
	{
		public SetVolumeMaster( float value ) : base( value, AudioManagerSettings.masterMixerName )
		{
		}
	}
}
