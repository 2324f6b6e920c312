/*
 * Keeps one AudioSource per clip name, each added as a component on the GameObject given at
 * construction. It destroys them one at a time, all at once, or by the name of the mixer their
 * output group belongs to. Add reuses the existing source for a known name, so a second Add with
 * that name ignores its clip but still reassigns the output group.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Audio;

namespace Minovo.Core.Systems.Audiomanager
{
	using Object = UnityEngine.Object;

	public class AudioSourceManager
	{
		private readonly GameObject _attachObject;
		private readonly Dictionary<string, AudioSource> _audioSources = new Dictionary<string, AudioSource>();

		public AudioSourceManager( GameObject attachObject )
		{
			_attachObject = attachObject;
		}

		public AudioSource Add( string clipName, AudioClip clip, AudioMixerGroup @group )
		{
			AudioSource source = Add( clipName, clip );

			source.outputAudioMixerGroup = @group;

			return source;
		}

		private AudioSource Add( string clipName, AudioClip audioClip )
		{
			if ( !HasSource( clipName ) )
				_audioSources.Add( clipName, Create( audioClip ) );

			return _audioSources[clipName];
		}

		private AudioSource Create( AudioClip audioClip )
		{
			return Init( _attachObject.AddComponent<AudioSource>(), audioClip );
		}

		private static AudioSource Init( AudioSource source, AudioClip audioClip )
		{
			// With playOnAwake turned off, a new source does not start by itself and waits until
			// something plays it.
			source.playOnAwake = false;
			source.clip = audioClip;

			return source;
		}

		public void RemoveAll()
		{
			// Destroy only destroys the component and leaves the dictionary untouched, so
			// iterating Keys here is allowed; Clear then drops every entry at once.
			foreach ( string clipName in _audioSources.Keys )
				Destroy( clipName );

			_audioSources.Clear();
		}

		public void RemoveByMixerName( string[] mixerNames )
		{
			// Keys are gathered first and removed afterwards because removing from a Dictionary
			// while enumerating it throws.
			List<string> listToRemove = new List<string>();

			foreach ( string mixerName in mixerNames )
				foreach ( KeyValuePair<string, AudioSource> pair in _audioSources )
					if ( pair.Value.outputAudioMixerGroup.audioMixer.name.Equals( mixerName ) )
						listToRemove.Add( pair.Key );

			foreach ( string clipName in listToRemove )
				Remove( clipName );
		}

		public void Remove( string clipName )
		{
			if ( !HasSource( clipName ) )
				return;

			Destroy( clipName );
			_audioSources.Remove( clipName );
		}

		private void Destroy( string clipName )
		{
			Object.Destroy( _audioSources[clipName] );
		}

		public AudioSource GetAudioSource( string clipName )
		{
			return HasSource( clipName ) ? _audioSources[clipName] : null;
		}

		private bool HasSource( string clipName )
		{
			return _audioSources.ContainsKey( clipName );
		}
	}
}
