// Stand-in for ExitGames.Client.Photon.Hashtable and SupportClass (Photon .NET client library, not on NuGet):
// a Dictionary<object, object> whose indexer gives null for a missing key, and the dictionary printer.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace ExitGames.Client.Photon
{
    public class Hashtable : Dictionary<object, object>
    {
        public new object this[object key]
        {
            get { object value; TryGetValue(key, out value); return value; }
            set { base[key] = value; }
        }

        public override string ToString()
        {
            return SupportClass.DictionaryToString(this);
        }
    }

    public static class SupportClass
    {
        public static string DictionaryToString(IDictionary dictionary)
        {
            if (dictionary == null)
            {
                return "null";
            }
            IEnumerable<string> pairs = dictionary.Keys.Cast<object>().Select(key =>
                key + "=" + (dictionary[key] is IDictionary inner ? DictionaryToString(inner) : dictionary[key] ?? "null"));
            return "{" + string.Join(", ", pairs) + "}";
        }
    }
}
