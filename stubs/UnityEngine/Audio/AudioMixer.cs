// Stand-in for UnityEngine.Audio.AudioMixer (Unity engine, not available off-device): a mixer
// asset kept as data. It has a "Master" group (plus any added by name), snapshots made on first
// lookup, and exposed float parameters that GetFloat reads back once SetFloat has set them.
using System.Collections.Generic;

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        private readonly List<AudioMixerGroup> _groups = new List<AudioMixerGroup>();
        private readonly Dictionary<string, AudioMixerSnapshot> _snapshots = new Dictionary<string, AudioMixerSnapshot>();
        private readonly Dictionary<string, float> _floats = new Dictionary<string, float>();

        public AudioMixer() { AddGroup("Master"); }

        public AudioMixerSnapshot currentSnapshot { get; internal set; }

        public AudioMixerGroup AddGroup(string groupName)
        {
            var g = new AudioMixerGroup(this) { name = groupName };
            _groups.Add(g);
            return g;
        }

        // Groups whose name contains subPath (case-insensitive); an empty path gives all of them.
        public AudioMixerGroup[] FindMatchingGroups(string subPath)
        {
            return _groups.FindAll(g => g.name.IndexOf(subPath ?? string.Empty, System.StringComparison.OrdinalIgnoreCase) >= 0).ToArray();
        }

        public AudioMixerSnapshot FindSnapshot(string name)
        {
            if (!_snapshots.TryGetValue(name, out var s))
                _snapshots[name] = s = new AudioMixerSnapshot(this) { name = name };
            return s;
        }

        public bool SetFloat(string name, float value) { _floats[name] = value; return true; }
        public bool GetFloat(string name, out float value) { return _floats.TryGetValue(name, out value); }
    }
}
