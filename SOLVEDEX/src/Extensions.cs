/*
 * When T is string, null and empty count as default; any other T is compared with default(T), so
 * 0, false and null count as default.
 */
using UnityEngine;

public static class Extensions
{
    /// <summary>
    /// Checks if an object is default (value/reference)
    /// </summary>
    public static bool IsDefault<T>(this T source)
    {
        return ReferenceEquals(typeof(T), typeof(string)) ? string.IsNullOrEmpty(source as string) : Equals(source, default(T));
    }
}
