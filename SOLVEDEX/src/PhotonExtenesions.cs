/*
 * Extension methods that read typed values from Photon hashtables and format event data as log
 * text.
 */
using System.Linq;
using ExitGames.Client.Photon;
using UnityEngine;

public static class PhotonExtenesions
{
    /// <summary>
    /// A missing key is logged and gives defaultValue; a present value is cast directly, so it must
    /// already be a T.
    /// </summary>
    public static T Get<T>(this Hashtable table, string key, T defaultValue = default(T))
    {
        object property = null;
        if (table.TryGetValue(key, out property))
        {
            return (T)property;
        }

        Debug.LogFormat("<color=red>Key {0} not found in hashtable</color>", key);

        return defaultValue;
    }

    public static System.Collections.Generic.List<T> GetValuesForKeysStartingWith<T>(this Hashtable table, string prefix)
    {
        var values = new System.Collections.Generic.List<T>();
        // Only string keys are checked and prefix matching is case-sensitive; for prefix "p", keys
        // "p1" and "p2" are read and "x" is skipped.
        foreach (string key in table.Keys.OfType<string>())
        {
            if (key.StartsWith(prefix))
            {
                var val = table[key];
                // Null or wrongly typed values are logged and left out instead of stopping the
                // scan.
                if (val is T)
                {
                    values.Add((T)val);
                }
                else
                {
                    Debug.LogErrorFormat("Photon hashtable type mismatch error: {0} {1}", val == null ? "null" : val.GetType().Name, typeof(T).Name);
                }

            }
        }

        return values;
    }

    public static string ToText(this EventData eventData)
    {
        string eventText = "EventData.Code : " + eventData.Code + "\n";
        foreach (byte paramKey in eventData.Parameters.Keys)
        {
            eventText += "ParamKey : [" + paramKey + "], ParamValue : [" + eventData.Parameters[paramKey] + "]\n";
        }

        return "PHOTON EVENT DATA: " + eventText;
    }

}
