/*
 * Sets the volume of the mixer named "Music" to the given value.
 */
namespace Minovo.Core.Systems.Audiomanager.Commands
{
	public class SetVolumeMusic : SetVolume
	{
		public SetVolumeMusic( float value ) : base( value, "Music" )
		{
		}
	}
}
