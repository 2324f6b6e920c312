// Stand-in for RSG C#-Promise's RSG.Promise<T> (MIT library, not on NuGet): a promise of a value,
// settled once by Resolve/Reject. Handlers run synchronously on settling, or at once when added
// after it; a handler that throws rejects the promise that Then returned. Done ends a chain and
// hands an unhandled rejection to Promise.UnhandledException.
using System;
using System.Collections.Generic;

namespace RSG
{
    public class Promise<PromisedT> : IPromise<PromisedT>, IPendingPromise<PromisedT>
    {
        private enum State { Pending, Resolved, Rejected }

        private State _state;
        private PromisedT _value;
        private Exception _error;
        private List<KeyValuePair<Action<PromisedT>, Action<Exception>>> _handlers = new List<KeyValuePair<Action<PromisedT>, Action<Exception>>>();

        public void Resolve(PromisedT value)
        {
            Settle(State.Resolved, value, null);
        }

        public void Reject(Exception ex)
        {
            Settle(State.Rejected, default(PromisedT), ex);
        }

        public void Done()
        {
            Done(null);
        }

        public void Done(Action<PromisedT> onResolved)
        {
            OnSettled(v =>
            {
                try { onResolved?.Invoke(v); }
                catch (Exception ex) { Promise.Propagate(ex); }
            }, Promise.Propagate);
        }

        public IPromise<PromisedT> Then(Action<PromisedT> onResolved)
        {
            return Then(onResolved, (Action<Exception>)null);
        }

        public IPromise<PromisedT> Then(Action<PromisedT> onResolved, Action<Exception> onRejected)
        {
            var result = new Promise<PromisedT>();
            OnSettled(v =>
            {
                try { onResolved?.Invoke(v); }
                catch (Exception ex) { result.Reject(ex); return; }
                result.Resolve(v);
            }, ex => Rejected(result, onRejected, ex));
            return result;
        }

        public IPromise Then(Func<PromisedT, IPromise> onResolved)
        {
            return Then(onResolved, null);
        }

        public IPromise Then(Func<PromisedT, IPromise> onResolved, Action<Exception> onRejected)
        {
            var result = new Promise();
            OnSettled(v =>
            {
                IPromise next;
                try { next = onResolved?.Invoke(v); }
                catch (Exception ex) { result.Reject(ex); return; }
                if (onResolved == null) result.Resolve();
                else if (next is Promise p) p.OnSettled(result.Resolve, result.Reject);
                else result.Reject(new InvalidOperationException("Then handler returned no promise"));
            }, ex => Rejected(result, onRejected, ex));
            return result;
        }

        // The rejection handler sees the error, which then goes on down the chain (RSG's rule).
        private static void Rejected(IRejectable result, Action<Exception> onRejected, Exception ex)
        {
            try { onRejected?.Invoke(ex); }
            catch (Exception thrown) { ex = thrown; }
            result.Reject(ex);
        }

        private void OnSettled(Action<PromisedT> resolved, Action<Exception> rejected)
        {
            if (_state == State.Pending) _handlers.Add(new KeyValuePair<Action<PromisedT>, Action<Exception>>(resolved, rejected));
            else if (_state == State.Resolved) resolved(_value);
            else rejected(_error);
        }

        private void Settle(State state, PromisedT value, Exception error)
        {
            if (_state != State.Pending)
                throw new InvalidOperationException("Attempt to settle a promise that is already " + _state);
            _state = state;
            _value = value;
            _error = error;
            var handlers = _handlers;
            _handlers = null;
            foreach (var h in handlers)
            {
                if (state == State.Resolved) h.Key(value);
                else h.Value(error);
            }
        }
    }
}
