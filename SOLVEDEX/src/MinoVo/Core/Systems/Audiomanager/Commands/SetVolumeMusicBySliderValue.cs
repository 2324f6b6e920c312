/*
 * Applies a slider value as volume to the mixer named "Music".
 */
namespace Minovo.Core.Systems.Audiomanager.Commands
{
	public class SetVolumeMusicBySliderValue : SetVolumeBySliderValue
	{
		public SetVolumeMusicBySliderValue( float sliderValue ) : base( sliderValue, "Music" )
		{
		}
	}
}
