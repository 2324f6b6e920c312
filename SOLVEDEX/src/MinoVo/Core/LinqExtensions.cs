/*
 * Adds a Map extension that calls an action on each element of a sequence, in order.
 */
using System;
using System.Collections.Generic;

namespace MinoVo.Core
{
    public static class LinqExtensions
    {
        public static void Map<T>( this IEnumerable<T> source, Action<T> mapping )
        {
            foreach ( T current in source )
            {
                mapping( current );
            }
        }
    }
}
