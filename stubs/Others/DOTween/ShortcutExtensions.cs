// Stand-in for DOTween's DG.Tweening.ShortcutExtensions (not on NuGet): tweens of a Transform
// (position, local position, scale, punch, shake, path) and DOKill/DOComplete of the tweens that
// target a component. The target is remembered so that a destroyed one stops its tweens.
using System;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Core.PathCore;
using DG.Tweening.Plugins.Options;
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return Move(target, () => target.position, v => target.position = v, v => endValue, duration);
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return Move(target, () => target.position, v => target.position = v, v => new Vector3(v.x, endValue, v.z), duration);
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return Move(target, () => target.localPosition, v => target.localPosition = v, v => new Vector3(endValue, v.y, v.z), duration);
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return Move(target, () => target.localPosition, v => target.localPosition = v, v => new Vector3(v.x, endValue, v.z), duration);
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return Move(target, () => target.localScale, v => target.localScale = v, v => endValue, duration);
        }

        // Scale swings about its start by punch, vibrato half-swings fading out (the backswing
        // scaled by elasticity), and ends where it began.
        public static Tweener DOPunchScale(this Transform target, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1)
        {
            Vector3 start = Vector3.zero;
            return Custom<Vector3, VectorOptions>(target, duration, () => start = target.localScale, p =>
            {
                float s = (float)Math.Sin(p * Math.PI * vibrato) * (1 - p);
                target.localScale = start + punch * (s < 0 ? s * elasticity : s);
            });
        }

        // Position jumps about its start by up to strength, in a new random direction vibrato
        // times a second, fading out if asked, and ends where it began.
        public static Tweener DOShakePosition(this Transform target, float duration, float strength = 1, int vibrato = 10, float randomness = 90, bool snapping = false, bool fadeOut = true)
        {
            Vector3 start = Vector3.zero, offset = Vector3.zero;
            var random = new System.Random(0);
            int step = -1;
            return Custom<Vector3, VectorOptions>(target, duration, () => start = target.position, p =>
            {
                int now = (int)(p * duration * vibrato);
                if (now != step)
                {
                    step = now;
                    double angle = random.NextDouble() * 2 * Math.PI;
                    offset = new Vector3((float)Math.Cos(angle), (float)Math.Sin(angle), 0f) * strength;
                }
                target.position = p >= 1 ? start : start + offset * (fadeOut ? 1 - p : 1);
            });
        }

        // Moves through the waypoints from the current position, straight or on a Catmull-Rom
        // curve, at an even pace per segment.
        public static TweenerCore<Vector3, Path, PathOptions> DOPath(this Transform target, Vector3[] path, float duration, PathType pathType = PathType.Linear)
        {
            Vector3[] points = null;
            var t = Custom<Path, PathOptions>(target, duration, () =>
            {
                points = new Vector3[path.Length + 1];
                points[0] = target.position;
                Array.Copy(path, 0, points, 1, path.Length);
            }, p => target.position = PathPoint(points, Math.Min(Math.Max(p, 0f), 1f), pathType));
            t.ease = Ease.OutQuad;
            return t;
        }

        public static int DOKill(this Component target, bool complete = false)
        {
            return DOTween.Kill(target, complete);
        }

        public static int DOComplete(this Component target, bool withCallbacks = false)
        {
            return DOTween.Complete(target, withCallbacks);
        }

        private static TweenerCore<Vector3, Vector3, VectorOptions> Move(Transform target, DOGetter<Vector3> getter, DOSetter<Vector3> setter, Func<Vector3, Vector3> endFrom, float duration)
        {
            return DOTween.Make<Vector3, VectorOptions>(target, getter, setter, endFrom, duration, (a, b, p) => a + (b - a) * p, (a, b) => (b - a).magnitude);
        }

        // A tween with its own start and step (linear time unless eased by the caller).
        internal static TweenerCore<Vector3, T2, TOptions> Custom<T2, TOptions>(Component target, float duration, Action startup, Action<float> apply) where TOptions : struct
        {
            var t = new TweenerCore<Vector3, T2, TOptions> { target = target, duration = duration, ease = Ease.Linear, startup = startup, apply = apply };
            return DOTween.Register(t);
        }

        private static Vector3 PathPoint(Vector3[] pts, float p, PathType type)
        {
            int n = pts.Length - 1;
            if (n < 1) return pts[0];
            float u = p * n;
            int i = Math.Min((int)u, n - 1);
            float f = u - i;
            Vector3 p1 = pts[i], p2 = pts[i + 1];
            if (type == PathType.Linear) return p1 + (p2 - p1) * f;
            Vector3 p0 = pts[Math.Max(i - 1, 0)], p3 = pts[Math.Min(i + 2, n)];
            return 0.5f * (2f * p1 + (p2 - p0) * f + (2f * p0 - 5f * p1 + 4f * p2 - p3) * (f * f) + (3f * p1 - p0 - 3f * p2 + p3) * (f * f * f));
        }
    }
}
