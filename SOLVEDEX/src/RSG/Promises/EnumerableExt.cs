/*
 * Adds small enumeration helpers: an empty sequence and three ways to run an action over each
 * item.
 */
using System;
using System.Collections.Generic;

namespace RSG.Promises
{
    /// <summary>
    /// Provides a set of static methods for extending collections implementing
    /// IEnumerable&lt;T&gt;
    /// </summary>
    public static class EnumerableExt
    {
        public static IEnumerable<T> Empty<T>()
        {
            // A new zero-length array is returned on each call.
            return new T[0];
        }
        /// <summary>
        /// Deferred: fn runs only as the result is enumerated, once per item on each enumeration,
        /// and not at all if it is never enumerated.
        /// </summary>
        public static IEnumerable<T> LazyEach<T>( this IEnumerable<T> source, Action<T> fn )
        {
            foreach( var item in source )
            {
                fn( item );
                yield return item;
            }
        }

        public static void Each<T>( this IEnumerable<T> source, Action<T> fn )
        {
            foreach( var item in source )
                fn( item );
        }

        public static void Each<T>( this IEnumerable<T> source, Action<T, Int32> fn )
        {
            // The index starts at 0 and counts items in enumeration order.
            Int32 index = 0;
            foreach( var item in source )
            {
                fn( item, index );
                index++;
            }
        }
    }
}
