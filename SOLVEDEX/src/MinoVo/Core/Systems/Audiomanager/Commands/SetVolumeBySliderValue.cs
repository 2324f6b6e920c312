/*
 * Turns a slider value into a mixer volume through SliderUtility.LinearToDecibel with bounds -80
 * and 20, then applies it like SetVolume to one or more mixers.
 */
using Minovo.Core.Utility;
using System;

namespace Minovo.Core.Systems.Audiomanager.Commands
{
	public class SetVolumeBySliderValue : SetVolume
	{
		public SetVolumeBySliderValue( float sliderValue, String[] mixerNames ) : base( SliderValueToVolumeValue( sliderValue ), mixerNames )
		{
		}

		public SetVolumeBySliderValue( float sliderValue, String mixerName ) : this( sliderValue, new [] {mixerName} )
		{
		}

		protected static float SliderValueToVolumeValue( float sliderValue )
		{
			return SliderUtility.LinearToDecibel( sliderValue, -80f, 20f );
		}
	}
}
