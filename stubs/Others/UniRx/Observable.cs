// Stand-in for UniRx (Reactive Extensions for Unity, not on NuGet; R3 on NuGet has another API):
// UniRx's own observer/observable interfaces, Observable.EveryUpdate (the frame count, pushed once
// a frame from the engine stand-in's player loop, UnityEngine.StandIn.Engine.Updated, until
// disposed) and Subscribe with an action.
using System;

namespace UniRx
{
    public interface IObserver<T>
    {
        void OnCompleted();
        void OnError(Exception error);
        void OnNext(T value);
    }

    public interface IObservable<T>
    {
        IDisposable Subscribe(IObserver<T> observer);
    }

    public static class Observable
    {
        public static IObservable<long> EveryUpdate()
        {
            return new EveryUpdateObservable();
        }

        private sealed class EveryUpdateObservable : IObservable<long>
        {
            public IDisposable Subscribe(IObserver<long> observer)
            {
                long frame = 0;
                Action tick = () => observer.OnNext(frame++);
                UnityEngine.StandIn.Engine.Updated += tick;
                return new Subscription(() => UnityEngine.StandIn.Engine.Updated -= tick);
            }
        }
    }

    public static class ObservableExtensions
    {
        public static IDisposable Subscribe<T>(this IObservable<T> source, Action<T> onNext)
        {
            return source.Subscribe(new ActionObserver<T>(onNext));
        }

        private sealed class ActionObserver<T> : IObserver<T>
        {
            private readonly Action<T> _onNext;

            public ActionObserver(Action<T> onNext)
            {
                _onNext = onNext;
            }

            public void OnCompleted() { }
            public void OnError(Exception error) { throw error; }
            public void OnNext(T value) { _onNext(value); }
        }
    }

    internal sealed class Subscription : IDisposable
    {
        private Action _dispose;

        public Subscription(Action dispose)
        {
            _dispose = dispose;
        }

        public void Dispose()
        {
            _dispose?.Invoke();
            _dispose = null;
        }
    }
}
