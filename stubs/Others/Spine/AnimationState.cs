// Stand-in for spine-csharp's Spine.AnimationState and TrackEntry (Spine Runtimes, not on NuGet):
// which animation plays on each track, as data, advanced by Update: a track's time runs on,
// Complete fires at each end of its animation (every loop when looping), and a queued entry takes
// over once its delay has passed. Setting an animation the data lacks throws, as in Spine.
using System;
using System.Collections.Generic;

namespace Spine
{
    public class AnimationState
    {
        public delegate void TrackEntryDelegate(TrackEntry trackEntry);

        public event TrackEntryDelegate Complete;

        private readonly SkeletonData _data;
        private readonly List<TrackEntry> _tracks = new List<TrackEntry>();

        public AnimationState(SkeletonData data)
        {
            _data = data;
        }

        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
        {
            while (_tracks.Count <= trackIndex) _tracks.Add(null);
            var entry = new TrackEntry(Find(animationName), loop);
            _tracks[trackIndex] = entry;
            return entry;
        }

        public TrackEntry AddAnimation(int trackIndex, string animationName, bool loop, float delay)
        {
            if (trackIndex >= _tracks.Count || _tracks[trackIndex] == null) return SetAnimation(trackIndex, animationName, loop);
            var last = _tracks[trackIndex];
            while (last.Next != null) last = last.Next;
            // The delay counts from the start of the entry before; 0 or less means from its end.
            if (delay <= 0) delay += last.Animation.Duration;
            last.Next = new TrackEntry(Find(animationName), loop) { Delay = delay };
            return last.Next;
        }

        public void Update(float delta)
        {
            for (int i = 0; i < _tracks.Count; i++)
            {
                var e = _tracks[i];
                if (e == null) continue;
                float before = e.TrackTime, d = e.Animation.Duration;
                e.TrackTime += delta;
                bool ended = d > 0 && (e.Loop ? (int)(e.TrackTime / d) > (int)(before / d) : before < d && e.TrackTime >= d);
                if (ended) Complete?.Invoke(e);
                if (e.Next != null && e.TrackTime >= e.Next.Delay)
                {
                    e.Next.TrackTime = e.TrackTime - e.Next.Delay;
                    e.Next.Delay = 0;
                    _tracks[i] = e.Next;
                }
            }
        }

        private Animation Find(string animationName)
        {
            var animation = _data.FindAnimation(animationName);
            if (animation == null) throw new ArgumentException("Animation not found: " + animationName, "animationName");
            return animation;
        }
    }

    public class TrackEntry
    {
        internal TrackEntry Next;

        internal TrackEntry(Animation animation, bool loop)
        {
            Animation = animation;
            Loop = loop;
        }

        public Animation Animation { get; private set; }
        public bool Loop { get; set; }
        public float TrackTime { get; set; }
        public float Delay { get; set; }
    }
}
