// Stand-in for UnityEngine.Audio.AudioMixerGroup (Unity engine, not available off-device): a named
// group of a mixer, which AudioSources route into.
namespace UnityEngine.Audio
{
    public class AudioMixerGroup : Object
    {
        internal AudioMixerGroup(AudioMixer mixer) { audioMixer = mixer; }

        public AudioMixer audioMixer { get; }
    }
}
