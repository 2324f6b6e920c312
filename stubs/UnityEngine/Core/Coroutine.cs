// Stand-in for UnityEngine.Coroutine (Unity engine, not available off-device): a running coroutine.
// It runs its IEnumerator up to each yield; a yielded IEnumerator (CustomYieldInstruction included)
// runs nested at once, other yields wait: null (next frame), WaitForSeconds (scaled time),
// WaitForEndOfFrame, another Coroutine (until it ends), AsyncOperation (until done). The engine
// stand-in resumes it; an exception ends it and is logged.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.StandIn;

namespace UnityEngine
{
    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal readonly IEnumerator routine;
        internal readonly string methodName;
        internal bool done;
        private readonly Stack<IEnumerator> _stack = new Stack<IEnumerator>();
        private object _wait;
        private int _yieldFrame;
        private float _resumeAt;
        private static long _steps;
        private long _yieldStep, _doneStep;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            this.owner = owner;
            this.routine = routine;
            this.methodName = methodName;
            _stack.Push(routine);
        }

        internal void Stop()
        {
            if (done) return;
            done = true;
            _stack.Clear();
            _doneStep = ++_steps;
        }


        internal bool Ready(bool endOfFrame)
        {
            if (_wait is WaitForEndOfFrame) return endOfFrame;
            if (endOfFrame) return false;
            if (_wait is Coroutine c) return c.done && (Time.frameCount > _yieldFrame || c._doneStep > _yieldStep);
            if (_wait is AsyncOperation op) return op.isDone && Time.frameCount > _yieldFrame;
            if (_wait is WaitForSeconds w) return Time.time >= _resumeAt && Time.frameCount > _yieldFrame;
            return Time.frameCount > _yieldFrame;
        }

        internal void Step()
        {
            while (!done)
            {
                var top = _stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); Stop(); return; }
                if (done) return; // the routine stopped itself (StopCoroutine, or its object deactivated)
                if (!more)
                {
                    _stack.Pop();
                    if (_stack.Count == 0) Stop();
                    continue;
                }
                var y = top.Current;
                if (y is IEnumerator nested) { _stack.Push(nested); continue; }
                _wait = y;
                _yieldFrame = Time.frameCount;
                _yieldStep = ++_steps;
                if (y is WaitForSeconds w) _resumeAt = Time.time + w.seconds;
                return;
            }
        }
    }
}
