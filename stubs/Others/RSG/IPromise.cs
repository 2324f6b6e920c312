// Stand-in for RSG C#-Promise (RSG.IPromise, IPromise<T>, IPendingPromise<T>, IRejectable; MIT
// library, not on NuGet): the promise interfaces, with the members the game calls.
using System;

namespace RSG
{
    public interface IRejectable
    {
        void Reject(Exception ex);
    }

    public interface IPendingPromise<PromisedT> : IRejectable
    {
        void Resolve(PromisedT value);
    }

    public interface IPromise
    {
        void Done();
        void Done(Action onResolved);
        IPromise Catch(Action<Exception> onRejected);
    }

    public interface IPromise<PromisedT>
    {
        void Done();
        void Done(Action<PromisedT> onResolved);
        IPromise<PromisedT> Then(Action<PromisedT> onResolved);
        IPromise<PromisedT> Then(Action<PromisedT> onResolved, Action<Exception> onRejected);
        IPromise Then(Func<PromisedT, IPromise> onResolved);
        IPromise Then(Func<PromisedT, IPromise> onResolved, Action<Exception> onRejected);
    }
}
