// Stand-in for UnityEngine.Audio.AudioMixerSnapshot (Unity engine, not available off-device): a
// named mixer state; TransitionTo makes it the mixer's current snapshot at once.
namespace UnityEngine.Audio
{
    public class AudioMixerSnapshot : Object
    {
        internal AudioMixerSnapshot(AudioMixer mixer) { audioMixer = mixer; }

        public AudioMixer audioMixer { get; }

        public void TransitionTo(float timeToReach) { audioMixer.currentSnapshot = this; }
    }
}
