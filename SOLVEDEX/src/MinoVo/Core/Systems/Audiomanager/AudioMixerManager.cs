/*
 * Wraps each given AudioMixer in an AudioMixerExtended and keys it by that wrapper's name. It then
 * forwards snapshot transitions, group lookups, and float parameter reads and writes to the
 * wrapper for the named mixer.
 */
using System.Collections.Generic;
using UnityEngine.Audio;

namespace Minovo.Core.Systems.Audiomanager
{

	public class AudioMixerManager
	{
		private readonly Dictionary<string, AudioMixerExtended> _mixers = new Dictionary<string, AudioMixerExtended>();

		public AudioMixerManager( AudioMixer[] mixers )
		{
			for ( int i = 0; i < mixers.Length; i++ )
			{
				AudioMixerExtended extendedMixer = new AudioMixerExtended( mixers[i] );
				// Dictionary.Add throws on a repeated key, so two mixers yielding the same name
				// make the constructor fail.
				_mixers.Add( extendedMixer.name, extendedMixer );
			}
		}

		public void ToSnapshot( string mixerName, string snapShotName, float timeToReach )
		{
			Validate( mixerName );

			// An unknown mixer name throws KeyNotFoundException here and in SetFloat and GetFloat,
			// while GetGroupByName returns null instead.
			_mixers[mixerName].TransitionToSnapshot( snapShotName, timeToReach );
		}

		public AudioMixerGroup GetGroupByName( string mixerName, string groupName )
		{
			Validate( mixerName );

			return _mixers.ContainsKey( mixerName ) ? _mixers[mixerName].GetGroupByName( groupName ) : null;
		}

		public void SetFloat( string mixerName, string valueName, float value )
		{
			Validate( mixerName );

			_mixers[mixerName].SetFloat( valueName, value );
		}

		public float? GetFloat( string mixerName, string valueName )
		{
			Validate( mixerName );

			return _mixers[mixerName].GetFloat( valueName );
		}

		private void Validate( string mixerName )
		{
		}
	}
}
