/*
 * Plays and stops sounds by name through AudioSources kept by an AudioSourceManager, routed to
 * mixer groups from an AudioMixerManager. Create adds the component to a new GameObject and calls
 * Init, which must run before any other call because both managers start null. A sound is
 * registered on first use: its name is parsed into clip, mixer and group, the clip is loaded, and
 * a source is added under the full original name. The class also receives game messages and runs
 * the command of any AudioManagerMessage on itself.
 */
using Minovo.Core.Systems.Gamemessenger;
using Minovo.Core.Utility;
using UnityEngine;
using UnityEngine.Audio;

namespace Minovo.Core.Systems.Audiomanager
{
    public class AudioManager : MonoBehaviour, IGameMessageListener
    {
        private const string Name = "AudioManager";


        private AudioMixerManager _mixerManager;
        private AudioSourceManager _sourceManager;


        private AudioManager()
        { }


        public static AudioManager Create()
        {
            var instance = new GameObject(Name).AddComponent<AudioManager>();
            instance.Init();

            return instance;
        }


        public void Init()
        {
            _mixerManager = new AudioMixerManager(AudioManagerSettings.mixers);
            _sourceManager = new AudioSourceManager(gameObject);
        }


        public void Play(AudioData data)
        {
            // Lookup or lazy registration happens here; if the clip cannot be loaded, no source
            // exists and the call does nothing.
            var source = GetSource(data.soundName);
            // Unity's bool conversion on the source is false both for null and for destroyed
            // objects.
            if (source)
            {
                // loop is set on every Play, so the same source can play looping once and
                // non-looping later.
                source.loop = data.loop;
                source.Play();
            }
        }

        public void Stop(string soundName)
        {
            var source = GetSource(soundName);
            if (source)
            {
                source.Stop();
            }
        }

        public void RemoveSourcesAll()
        {
            _sourceManager.RemoveAll();
        }

        public void RemoveSourcesByMixerName(string[] mixerNames)
        {
            _sourceManager.RemoveByMixerName(mixerNames);
        }


        public void SetFloat(string mixerName, string valueName, float value)
        {
            _mixerManager.SetFloat(mixerName, valueName, value);
        }

        public void ToSnapshot(string mixerName, string snapShotName, float timeToReach)
        {
            _mixerManager.ToSnapshot(mixerName, snapShotName, timeToReach);
        }


        private AudioSource GetSource(string soundName)
        {
            // Registered sources are keyed by the unparsed name, so "click" and "click@UI" get
            // separate sources even though both load the clip "click".
            return GetSourceRegistered(soundName) ?? RegisterOrDefault(soundName);
        }

        private AudioSource GetSourceRegistered(string soundName)
        {
            return _sourceManager.GetAudioSource(soundName);
        }


        private AudioSource RegisterOrDefault(string soundName)
        {
            var parseResult = AudioClipNameParser.ParseName(soundName);
            // Only the sound part of the name is used to load the clip; the mixer and group parts
            // choose the output.
            var audioClip = ResourceLoader.LoadAudioClip(parseResult.soundName);

            if (audioClip)
            {
                var mixerGroup = _mixerManager.GetGroupByName(parseResult.mixerName, parseResult.mixerGroupName);
                var source = _sourceManager.Add(soundName, audioClip, mixerGroup);
                return source;
            }

            // Nothing is cached on failure, so a later call for the same name tries to load the
            // clip again.
            return null;
        }


        public void OnMessage(IGameMessage message)
        {
            // Messages of any other type are ignored.
            if (message is AudioManagerMessage)
            {
                ((AudioManagerMessage) message).Apply(this);
            }
        }
    }
}
