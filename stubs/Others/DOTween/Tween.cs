// Stand-in for DOTween's DG.Tweening.Tween (Demigiant's tween engine, not on NuGet): the state of
// a tween or sequence and its clock. A free tween is advanced once a frame by DOTween's player
// loop hook: first its delay, then its loops (Restart or Yoyo; -1 is endless). Each step applies
// the value and fires OnUpdate; the end fires OnComplete, then the tween kills itself (OnKill).
using System;

namespace DG.Tweening
{
    public abstract class Tween
    {
        internal object target;
        internal float duration, delay, delayElapsed, position;
        internal Ease ease = Ease.OutQuad;
        internal int loops = 1;
        internal LoopType loopType;
        internal bool isFrom, isRelative, isSpeedBased, timeScaleIndependent;
        internal bool active = true, playing = true, started, completed;
        internal Sequence owner;
        internal TweenCallback onComplete, onUpdate, onKill;

        internal Tween()
        {
            timeScaleIndependent = DOTween.defaultTimeScaleIndependent;
        }

        // Time from the end of the delay to the end of the last loop; endless for loops -1.
        internal float LoopsDuration
        {
            get { return loops < 0 ? float.PositiveInfinity : duration * Math.Max(loops, 1); }
        }

        internal virtual void Startup() { }

        // Applies the value at a time within one loop (0..duration).
        internal abstract void ApplyAt(float time);

        internal void Advance(float dt)
        {
            if (!active || !playing || completed) return;
            if (delayElapsed < delay)
            {
                delayElapsed += dt;
                if (delayElapsed < delay) return;
                dt = delayElapsed - delay;
            }
            Goto(position + dt);
        }

        // Moves to a time past the delay: applies the value, fires OnUpdate, and on reaching the
        // end fires OnComplete (a free tween then kills itself).
        internal void Goto(float time)
        {
            if (!started)
            {
                started = true;
                Startup();
            }
            position = time;
            bool done = time >= LoopsDuration || duration <= 0;
            int loop = done ? Math.Max(loops, 1) - 1 : (int)(time / duration);
            float t = done ? duration : time - loop * duration;
            ApplyAt(loopType == LoopType.Yoyo && loop % 2 == 1 ? duration - t : t);
            onUpdate?.Invoke();
            if (done && !completed)
            {
                completed = true;
                onComplete?.Invoke();
                if (owner == null) Kill();
            }
        }

        // Jumps to the end; endless tweens are left running, as in DOTween.
        internal void Complete()
        {
            if (!active || completed || loops < 0) return;
            if (!started)
            {
                started = true;
                Startup();
            }
            delayElapsed = delay;
            Goto(LoopsDuration);
        }

        internal void Kill()
        {
            if (!active) return;
            active = false;
            playing = false;
            onKill?.Invoke();
        }
    }
}
