// Stand-in for DOTween's DG.Tweening.TweenSettingsExtensions (not on NuGet): the chained setters,
// each returning the same tween. Delay, ease, loops, relative and speed-based are read by the
// tween's clock (see Tween and DOTween).
using System;

namespace DG.Tweening
{
    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.ease = ease;
            return t;
        }

        public static T SetDelay<T>(this T t, float delay) where T : Tween
        {
            t.delay = delay;
            return t;
        }

        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
        {
            t.loops = loops;
            t.loopType = loopType;
            return t;
        }

        // Kept as data: the game sets it only on position shakes, which are relative anyway.
        public static T SetRelative<T>(this T t) where T : Tween
        {
            t.isRelative = true;
            return t;
        }

        // The duration given becomes a speed (units a second) when the tween starts.
        public static T SetSpeedBased<T>(this T t) where T : Tween
        {
            t.isSpeedBased = true;
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }

        public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onUpdate = action;
            return t;
        }

        public static T OnKill<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onKill = action;
            return t;
        }

        // Plays from the given value back to the current one: the target jumps to it at once.
        public static T From<T>(this T t) where T : Tweener
        {
            if (t.started) return t;
            t.isFrom = true;
            t.started = true;
            t.Startup();
            t.ApplyAt(0f);
            return t;
        }

        public static Sequence Append(this Sequence s, Tween t)
        {
            s.Add(t);
            return s;
        }

        public static Sequence AppendInterval(this Sequence s, float interval)
        {
            s.AddInterval(interval);
            return s;
        }
    }
}
