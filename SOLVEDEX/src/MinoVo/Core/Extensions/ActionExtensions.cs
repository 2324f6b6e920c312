/*
 * Invokes delegates only when they are non-null, either at once or after a delay. The delayed form
 * runs a coroutine on the given MonoBehaviour, waits in real time, then performs the same null
 * check.
 */
using System;
using System.Collections;
using UnityEngine;

namespace Minovo.Core.Extensions
{
    public static class ActionExtensions
    {
        public static void InvokeSafe(this Action action)
        {
            if (action != null)
                action();
        }

        public static void InvokeSafe<T>(this Action<T> action, T value)
        {
            if (action != null)
                action(value);
        }


        public static void InvokeSafe(this Action action, MonoBehaviour invoker, float delaySeconds)
        {
            // The coroutine belongs to invoker, so destroying or deactivating it before the delay
            // ends means the action never runs.
            invoker.StartCoroutine(Coroutine(action, delaySeconds));
        }


        private static IEnumerator Coroutine(Action action, float delaySeconds)
        {
            // WaitForSecondsRealtime ignores Time.timeScale, so the delay still elapses while the
            // game runs with a zero time scale.
            yield return new WaitForSecondsRealtime(delaySeconds);

            InvokeSafe(action);
        }
    }
}
