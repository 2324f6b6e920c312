/*
 * Uses reflection to list the public properties and fields of an object whose current value is
 * null, skipping members whose declared type is one of the excluded types.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Collections;

namespace SOLVEDEX.ObjectExtensions
{
    public static class ObjectExtensions
    {
        /// <summary>
        /// Lazy, so the checks run only while the result is enumerated. Exclusion needs an exact
        /// type match, so a List&lt;string&gt; member is not skipped by IList&lt;string&gt;.
        /// Value-type members are never reported, since they cannot be null.
        /// </summary>
        public static IEnumerable<string> GetNullFieldAndPropertyNames(this object myObject, params Type[] excludeTypes)
        {
            var properties = myObject.GetType().GetProperties();
            foreach (var pi in properties)
            {
                var value = pi.GetValue(myObject, null);
                if (value == null && !Array.Exists(excludeTypes, type => type == pi.PropertyType))
                {
                    yield return pi.Name;
                }
            }
            
            var fields = myObject.GetType().GetFields();
            foreach (var fi in fields)
            {
                var value = fi.GetValue(myObject);
                if (value == null && !Array.Exists(excludeTypes, type => type == fi.FieldType))
                {
                    yield return fi.Name;
                }
            }
        }
    }
}
