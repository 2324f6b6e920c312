// Stand-in for RSG C#-Promise's non-generic RSG.Promise (MIT library, not on NuGet): a promise
// settled once; handlers run synchronously on settling, or at once when added after it. A
// rejection that reaches Done goes to UnhandledException, as in RSG.
using System;
using System.Collections.Generic;

namespace RSG
{
    public class Promise : IPromise, IRejectable
    {
        public static event EventHandler<ExceptionEventArgs> UnhandledException;

        private enum State { Pending, Resolved, Rejected }

        private State _state;
        private Exception _error;
        private List<KeyValuePair<Action, Action<Exception>>> _handlers = new List<KeyValuePair<Action, Action<Exception>>>();

        public static IPromise Resolved()
        {
            var promise = new Promise();
            promise.Resolve();
            return promise;
        }

        public static IPromise Rejected(Exception ex)
        {
            var promise = new Promise();
            promise.Reject(ex);
            return promise;
        }

        public void Resolve()
        {
            Settle(State.Resolved, null);
        }

        public void Reject(Exception ex)
        {
            Settle(State.Rejected, ex);
        }

        public void Done()
        {
            Done(null);
        }

        public void Done(Action onResolved)
        {
            OnSettled(() => onResolved?.Invoke(), Propagate);
        }

        // A handled rejection resolves the promise returned (RSG's rule).
        public IPromise Catch(Action<Exception> onRejected)
        {
            var result = new Promise();
            OnSettled(result.Resolve, ex =>
            {
                try { onRejected?.Invoke(ex); }
                catch (Exception thrown) { result.Reject(thrown); return; }
                result.Resolve();
            });
            return result;
        }

        internal static void Propagate(Exception ex)
        {
            UnhandledException?.Invoke(null, new ExceptionEventArgs(ex));
        }

        internal void OnSettled(Action resolved, Action<Exception> rejected)
        {
            if (_state == State.Pending) _handlers.Add(new KeyValuePair<Action, Action<Exception>>(resolved, rejected));
            else if (_state == State.Resolved) Run(resolved);
            else rejected(_error);
        }

        // A handler that throws turns into a rejection passed on, as RSG does.
        private static void Run(Action handler)
        {
            try { handler(); }
            catch (Exception ex) { Propagate(ex); }
        }

        private void Settle(State state, Exception error)
        {
            if (_state != State.Pending)
                throw new InvalidOperationException("Attempt to settle a promise that is already " + _state);
            _state = state;
            _error = error;
            var handlers = _handlers;
            _handlers = null;
            foreach (var h in handlers)
            {
                if (state == State.Resolved) Run(h.Key);
                else h.Value(error);
            }
        }
    }

    public class ExceptionEventArgs : EventArgs
    {
        public ExceptionEventArgs(Exception exception)
        {
            Exception = exception;
        }

        public Exception Exception { get; private set; }
    }
}
