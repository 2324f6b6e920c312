using System.Collections;
using UnityEngine;

namespace SOLVEDEX
{
    /// <summary>
    /// Runs coroutines for objects that are not MonoBehaviours (ads placements, effects).
    /// </summary>
    public interface ICoroutineExecutor
    {
        Coroutine StartCoroutine(IEnumerator routine);
        void StopCoroutine(Coroutine coroutine);
    }
}
