/*
 * Turns a value promise into a non-generic promise by chaining Then with null callbacks, which
 * drops the value.
 */
using System;
using RSG;

namespace Minovo.Core.Extensions.Unity
{
    public static class PromiseExtensions
    {
        public static IPromise AsPromise<T>(this IPromise<T> promise) where T : class
        {
            return promise.Then((Func<T, IPromise>) null, (Action<Exception>) null);
        }
    }
}
