// Stand-in for spine-csharp's Spine.Animation, Event, MixPose, MixDirection (Spine Runtimes 3.6-3.7,
// not on NuGet): a named animation and its duration. Its timelines only move the drawing, which
// the stand-in does not make, so Apply leaves the skeleton as it is.
namespace Spine
{
    public class Animation
    {
        public Animation(string name, float duration)
        {
            Name = name;
            Duration = duration;
        }

        public string Name { get; private set; }
        public float Duration { get; set; }

        public void Apply(Skeleton skeleton, float lastTime, float time, bool loop, ExposedList<Event> events, float alpha, MixPose pose, MixDirection direction)
        {
        }
    }

    public class Event
    {
    }

    public enum MixPose { Current }

    public enum MixDirection { In }
}
