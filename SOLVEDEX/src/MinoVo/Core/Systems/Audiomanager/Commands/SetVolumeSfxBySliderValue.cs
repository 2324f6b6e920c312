/*
 * Applies a slider value as volume to every mixer in MixerNamesAll except "Music".
 */
using System.Linq;

namespace Minovo.Core.Systems.Audiomanager.Commands
{
	public class SetVolumeSfxBySliderValue : SetVolumeBySliderValue
	{
		public SetVolumeSfxBySliderValue( float sliderValue ) : base( sliderValue, MixerNamesAll.Where( name => !name.Equals( "Music" ) ).ToArray() )
		{
		}
	}
}
