// Stand-in for DOTween's DG.Tweening.DOTween (Demigiant's tween engine, not on NuGet): creates
// tweens and runs the free ones once a frame on the engine stand-in's player loop
// (UnityEngine.StandIn.Engine.Updated), by Time.deltaTime, or Time.unscaledDeltaTime for tweens
// made while defaultTimeScaleIndependent was set. As in DOTween's safe mode, a tween whose target
// object was destroyed, or whose step throws, is killed (the error is logged as a warning).
using System;
using System.Collections.Generic;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;

namespace DG.Tweening
{
    public static class DOTween
    {
        public static bool defaultTimeScaleIndependent;

        private static readonly List<Tween> s_tweens = new List<Tween>();
        private static bool s_hooked;

        public static TweenerCore<float, float, FloatOptions> To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            return Make<float, FloatOptions>(null, getter, setter, v => endValue, duration, (a, b, p) => a + (b - a) * p, (a, b) => Math.Abs(b - a));
        }

        public static Tweener To(DOGetter<long> getter, DOSetter<long> setter, long endValue, float duration)
        {
            return Make<long, NoOptions>(null, getter, setter, v => endValue, duration,
                (a, b, p) => a + (long)Math.Round((b - a) * (double)p), (a, b) => Math.Abs(b - a));
        }

        public static TweenerCore<Vector2, Vector2, VectorOptions> To(DOGetter<Vector2> getter, DOSetter<Vector2> setter, Vector2 endValue, float duration)
        {
            return Make<Vector2, VectorOptions>(null, getter, setter, v => endValue, duration, (a, b, p) => a + (b - a) * p, (a, b) => (b - a).magnitude);
        }

        public static TweenerCore<Color, Color, ColorOptions> To(DOGetter<Color> getter, DOSetter<Color> setter, Color endValue, float duration)
        {
            return Make<Color, ColorOptions>(null, getter, setter, v => endValue, duration, LerpColor, SpeedColor);
        }

        public static Tweener ToAlpha(DOGetter<Color> getter, DOSetter<Color> setter, float endValue, float duration)
        {
            return Make<Color, ColorOptions>(null, getter, setter, v => new Color(v.r, v.g, v.b, endValue), duration, LerpColor, SpeedColor);
        }

        public static Sequence Sequence()
        {
            return Register(new Sequence());
        }

        // Completes every running tween that is, or targets, the given object.
        public static int Complete(object targetOrId, bool withCallbacks = false)
        {
            int n = 0;
            foreach (var t in Matching(targetOrId))
            {
                t.Complete();
                n++;
            }
            return n;
        }

        internal static int Kill(object target, bool complete)
        {
            int n = 0;
            foreach (var t in Matching(target))
            {
                if (complete) t.Complete();
                t.Kill();
                n++;
            }
            return n;
        }

        private static List<Tween> Matching(object targetOrId)
        {
            return s_tweens.FindAll(t => t.active && t.owner == null && targetOrId != null && (t == targetOrId || t.target == targetOrId));
        }

        internal static Color LerpColor(Color a, Color b, float p)
        {
            return a + (b - a) * p;
        }

        // DOTween's colour plugin takes speed as "whole range per 1/speed seconds".
        internal static float SpeedColor(Color a, Color b)
        {
            return 1f;
        }

        // A value tween: on start reads the current value and fixes the ends (the end may depend
        // on it, e.g. one axis of a position); From() swaps them.
        internal static TweenerCore<T, T, TOptions> Make<T, TOptions>(object target, DOGetter<T> getter, DOSetter<T> setter,
            Func<T, T> endFrom, float duration, Func<T, T, float, T> lerp, Func<T, T, float> distance) where TOptions : struct
        {
            var t = new TweenerCore<T, T, TOptions> { target = target, duration = duration };
            T from = default(T), to = default(T);
            t.startup = () =>
            {
                T current = getter(), end = endFrom(current);
                from = t.isFrom ? end : current;
                to = t.isFrom ? current : end;
                if (t.isSpeedBased) t.duration = t.duration > 0 ? distance(from, to) / t.duration : 0;
            };
            t.apply = p => setter(lerp(from, to, p));
            return Register(t);
        }

        internal static T Register<T>(T t) where T : Tween
        {
            if (!s_hooked)
            {
                s_hooked = true;
                UnityEngine.StandIn.Engine.Updated += Update;
            }
            s_tweens.Add(t);
            return t;
        }

        private static void Update()
        {
            foreach (var t in s_tweens.ToArray())
            {
                if (!t.active || t.owner != null) continue;
                if (t.target is UnityEngine.Object o && o == null)
                {
                    t.Kill();
                    continue;
                }
                try
                {
                    t.Advance(t.timeScaleIndependent ? Time.unscaledDeltaTime : Time.deltaTime);
                }
                catch (Exception ex)
                {
                    Debug.LogWarning("DOTween: a tween was killed after an error: " + ex);
                    t.Kill();
                }
            }
            s_tweens.RemoveAll(t => !t.active || t.owner != null);
        }
    }
}
