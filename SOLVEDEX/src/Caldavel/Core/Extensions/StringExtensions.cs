/*
 * Lets IsNullOrEmpty be called on a string instance, even when the reference is null.
 */
using System;
using UnityEngine;

namespace Caldavel.Core.Extensions
{
    public static class StringExtensions
    {
        public static bool IsNullOrEmpty(this string instance)
        {
            return String.IsNullOrEmpty(instance);
        }
    }
}
