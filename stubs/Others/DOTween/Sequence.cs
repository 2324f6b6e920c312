// Stand-in for DOTween's DG.Tweening.Sequence (not on NuGet): tweens and intervals laid end to
// end. A tween appended to a sequence leaves the free list and runs on the sequence's clock,
// starting (reading its from value) when the sequence reaches it; a restarting loop runs the
// children again from their recorded from values.
using System.Collections.Generic;

namespace DG.Tweening
{
    public sealed class Sequence : Tween
    {
        private readonly List<KeyValuePair<float, Tween>> _children = new List<KeyValuePair<float, Tween>>();
        private float _lastTime;

        internal Sequence()
        {
            ease = Ease.Linear;
        }

        internal void Add(Tween t)
        {
            if (t != null)
            {
                t.owner = this;
                _children.Add(new KeyValuePair<float, Tween>(duration, t));
                duration += t.delay + (t.loops < 0 ? 0 : t.LoopsDuration);
            }
        }

        internal void AddInterval(float interval)
        {
            duration += interval;
        }

        internal override void ApplyAt(float time)
        {
            if (time < _lastTime)
                foreach (var c in _children) c.Value.completed = false;
            _lastTime = time;
            foreach (var c in _children)
            {
                Tween child = c.Value;
                float local = time - c.Key - child.delay;
                if (local < 0 || !child.active || (child.completed && local >= child.LoopsDuration)) continue;
                child.Goto(local);
            }
        }
    }
}
