/*
 * Adds lookup helpers to dictionaries: reads that fall back to a default instead of throwing on a
 * missing key, positional access by walking the key or value enumeration, and a copy with every
 * value boxed to object. None of these helpers change the dictionary they are called on.
 */
using System.Collections;
using System.Collections.Generic;

public static class DictionaryExtensions
{
    

    public static TObject GetOrCreate<TObject, TKey>(this IDictionary<TKey, TObject> dict, TKey key) where TObject : new()
    {
        // On a miss the result is a new TObject from its parameterless constructor, which the
        // new() constraint guarantees exists.
        TObject value;
        if (!dict.TryGetValue(key, out value)) {
            value = new TObject();
        }
        return value;
    } 
    
    /// <summary>
    /// Gets value by key in Dictionary. If key not found then "defaultValue" returns, after "defaultValueCallback" is executed if it's not null.
    /// </summary>
    /// <param name="dic">Dictionary</param>
    /// <param name="key">Key needed</param>
    /// <param name="defaultValue">Default value. Used if key not found</param>
    /// <param name="defaultValueCallback">Default value call. Invoked if key not found</param>
    /// <returns>Value by Key</returns>
    public static TValue Get<TKey, TValue>(this IDictionary<TKey, TValue> dic, TKey key, TValue defaultValue, System.Action defaultValueCallback = null)
    {
        // A hit costs two lookups, ContainsKey and then the indexer.
        if (dic.ContainsKey(key))
        {
            return dic[key];
        }

        if (defaultValueCallback != null)
        {
            defaultValueCallback();
        }

        return defaultValue;
    }

    /// <summary>
    /// Returns Value by Index in Dictionary
    /// </summary>
    public static object GetValueAt(this IDictionary dic, int index)
    {
        // The index counts down while Values is walked, so index 2 yields the third value in
        // enumeration order. An index at or past Count yields null, and so does a negative one,
        // because it never reaches zero.
        if (index < dic.Values.Count)
        {
            foreach (var d in dic.Values)
            {
                if (index == 0)
                {
                    return d;
                }

                index--;
            }
        }

        return null;
    }

    /// <summary>
    /// Returns Key by Index
    /// </summary>
    public static object GetKeyAt(this IDictionary dic, int index)
    {
        // Same countdown walk as GetValueAt, applied to Keys.
        if (index < dic.Keys.Count)
        {
            foreach (var key in dic.Keys)
            {
                if (index == 0)
                {
                    return key;
                }

                index--;
            }
        }

        return null;
    }

    public static Dictionary<TKey, object> ConvertValuesToObjects<TKey, TValue>(this Dictionary<TKey, TValue> dict)
    {
        // The copy uses the default key comparer, and value-type values are boxed as they are
        // added.
        Dictionary<TKey, object> boxedDict = new Dictionary<TKey, object>();
        
        foreach (KeyValuePair<TKey, TValue> p in dict)
        {
            boxedDict.Add(p.Key, p.Value);
        }

        return boxedDict;
    }
}
