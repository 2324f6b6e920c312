// Stand-in for DOTween's DG.Tweening.TweenExtensions (not on NuGet): control of a running tween.
// WaitForCompletion runs a coroutine on a hidden "[DOTween]" object that ends when the tween
// completes or is killed. As in DOTween, Kill, Complete, Pause and Play on a null (already dropped) tween do nothing.
using System.Collections;
using UnityEngine;

namespace DG.Tweening
{
    public static class TweenExtensions
    {
        private static DOTweenComponent s_host;

        public static void Kill(this Tween t, bool complete = false)
        {
            if (t == null) return;
            if (complete) t.Complete();
            t.Kill();
        }

        public static void Complete(this Tween t)
        {
            if (t != null) t.Complete();
        }

        public static T Pause<T>(this T t) where T : Tween
        {
            if (t != null) t.playing = false;
            return t;
        }

        public static T Play<T>(this T t) where T : Tween
        {
            if (t != null) t.playing = true;
            return t;
        }

        public static YieldInstruction WaitForCompletion(this Tween t)
        {
            if (s_host == null)
            {
                var go = new GameObject("[DOTween]");
                Object.DontDestroyOnLoad(go);
                s_host = go.AddComponent<DOTweenComponent>();
            }
            return s_host.StartCoroutine(Wait(t));
        }

        private static IEnumerator Wait(Tween t)
        {
            while (t.active && !t.completed) yield return null;
        }
    }

    // The hidden object's component that hosts WaitForCompletion coroutines.
    public sealed class DOTweenComponent : MonoBehaviour
    {
    }
}
