/*
 * Sets the parameter named by VolumeParameterName to one value on each listed mixer, in the order
 * given.
 */
using Caldavel.Core.Extensions;
using System.Collections.Generic;

namespace Minovo.Core.Systems.Audiomanager.Commands
{
	public class SetVolume : AudioManagerCommand
	{
		private readonly List<string>	_mixerNames;
		private readonly float			_value;

		private SetVolume()
		{
			_mixerNames = new List<string>();
		}

		public SetVolume( float value, params string[] mixerNames ) : this()
		{
			// Names for which IsNullOrEmpty is true are dropped here, so they never reach SetFloat
			// in Execute.
			for ( var i = 0; i < mixerNames.Length; i++ )
				if ( !mixerNames[i].IsNullOrEmpty() )
					_mixerNames.Add( mixerNames[i] );

			_value = value;
		}

		public override void Execute( AudioManager instance )
		{
			for ( int i = 0; i < _mixerNames.Count; i++ )
				instance.SetFloat( _mixerNames[i], VolumeParameterName, _value );
		}
	}
}
