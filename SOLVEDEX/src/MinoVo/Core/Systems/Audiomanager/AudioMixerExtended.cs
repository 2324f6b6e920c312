/*
 * Wraps one AudioMixer, caching all of its groups by name at construction and its snapshots by
 * name on first request. Group lookups fall back to the "Master" group, float parameters are set
 * directly on the mixer, and GetFloat reports a missing parameter as null.
 */
using System.Collections.Generic;
using Minovo.Core.Utility;
using UnityEngine.Audio;

namespace Minovo.Core.Systems.Audiomanager
{
    public class AudioMixerExtended
    {
        private const string DefaultGroupName = "Master";


        private readonly Dictionary<string, AudioMixerGroup> _groups = new Dictionary<string, AudioMixerGroup>();
        private readonly Dictionary<string, AudioMixerSnapshot> _snapshots = new Dictionary<string, AudioMixerSnapshot>();
        private readonly AudioMixer _mixer;


        public AudioMixerExtended(AudioMixer mixer)
        {
            _mixer = mixer;
            InitGroups(mixer);
        }

        public string name
        {
            get { return _mixer.name; }
        }

        private void InitGroups(AudioMixer mixer)
        {
            // An empty sub-path matches every group of the mixer, so all groups are cached here.
            var mixerGroups = mixer.FindMatchingGroups(string.Empty);
            for (int i = 0; i < mixerGroups.Length; i++)
            {
                // Dictionary.Add throws if two groups share a name.
                _groups.Add(mixerGroups[i].name, mixerGroups[i]);
            }
        }



        public void TransitionToSnapshot(string snapshotName, float timeToReach)
        {
            var snapshot = GetSnapshot(snapshotName);
            snapshot.TransitionTo(timeToReach);
        }

        private AudioMixerSnapshot GetSnapshot(string snapshotName)
        {
            if (_snapshots.ContainsKey(snapshotName))
                return _snapshots[snapshotName];

            // The result of the first lookup is cached, so later transitions to the same snapshot
            // skip the search.
            var snapshot = _mixer.FindSnapshot(snapshotName);
            _snapshots.Add(snapshotName, snapshot);

            return snapshot;
        }


        public AudioMixerGroup GetGroupByName(string groupName)
        {
            // An unknown group name falls back to "Master"; if the mixer has no group with that
            // name, the indexer throws KeyNotFoundException.
            return _groups.ContainsKey(groupName) ? _groups[groupName] : _groups[DefaultGroupName];
        }

        public void SetFloat(string valueName, float value)
        {
            _mixer.SetFloat(valueName, value);
        }

        public float? GetFloat(string valueName)
        {
            float value;
            // AudioMixer.GetFloat returns false when no exposed parameter has that name, and that
            // case becomes null here.
            if (_mixer.GetFloat(valueName, out value))
            {
                return value;
            }

            return null;
        }
    }
}
