/*
 * Stores named values in five typed dictionaries (string, int, float, bool, object), which
 * Newtonsoft reads and writes under fixed JSON property names. Every public Get, Add, Remove and
 * Has method forwards to a private helper along with a type tag. GetDictionaryByTypeName turns
 * that tag into the matching field, seen as a non-generic IDictionary. A dictionary stays null
 * until the first add of its type or until JSON supplies it, and all readers treat null as empty.
 * Reading a missing key throws, adding an existing key throws unless rewrite is set, and removing
 * a missing key does nothing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Newtonsoft.Json;

namespace Minovo.Core.Components
{
    public class Parameters : IParameters
    {
        /// <summary>
        /// Type tags that pick a dictionary: Values gives fast membership tests, and Names gives a
        /// list to loop over.
        /// </summary>
        private static class TypeName
        {
            public static readonly HashSet<string> Values = new HashSet<string>
            {
                String,
                Integer,
                Float,
                Boolean,
                Object
            };

            /// <summary>
            /// Static initializers run in textual order, so this line must stay below Values or it
            /// would read a null set; the constants are compile-time values and are always
            /// available.
            /// </summary>
            public static readonly List<string> Names = Values.ToList();

            public const string String = "String";
            public const string Integer = "Integer";
            public const string Float = "Float";
            public const string Boolean = "Boolean";
            public const string Object = "Object";

            public static bool IsValid(string typeName)
            {
                return Values.Contains(typeName);
            }
        }

        /// <summary>
        /// These strings are the JSON keys of the fields below, so serialized data looks like
        /// {"StringData":{"soundName":"click"},"BooleanData":{"loop":true}}.
        /// </summary>
        private const string StringData = "StringData";
        private const string IntegerData = "IntegerData";
        private const string FloatData = "FloatData";
        private const string BooleanData = "BooleanData";
        private const string ObjectData = "ObjectData";

        // ----------------------------------------
        // params collections
        // ----------------------------------------
        [JsonProperty(StringData)]
        private Dictionary<string, string> _stringData;

        /// <summary>
        /// Newtonsoft fills these private fields because of their JsonProperty attributes; a
        /// category absent from the JSON leaves its field null.
        /// </summary>
        [JsonProperty(IntegerData)]
        private Dictionary<string, int> _integerData;

        [JsonProperty(FloatData)]
        private Dictionary<string, float> _floatData;

        [JsonProperty(BooleanData)]
        private Dictionary<string, bool> _booleanData;

        [JsonProperty(ObjectData)]
        private Dictionary<string, object> _objectData;


        // ----------------------------------------
        // get/add interfaced methods
        // ----------------------------------------
        public string GetString(string paramName)
        {
            // GetValue throws when the key is absent. Only the dictionary of the requested type is
            // searched, so a name stored with AddInt is not found by GetString.
            return (string) GetValue(paramName, TypeName.String);
        }

        public int GetInt(string paramName)
        {
            // The non-generic indexer returns the int boxed, and this cast unboxes it; the Integer
            // tag always selects the int dictionary, so the types match.
            return (int) GetValue(paramName, TypeName.Integer);
        }

        public float GetFloat(string paramName)
        {
            return (float) GetValue(paramName, TypeName.Float);
        }

        public bool GetBool(string paramName)
        {
            return (bool) GetValue(paramName, TypeName.Boolean);
        }

        public object GetObject(string paramName)
        {
            return GetValue(paramName, TypeName.Object);
        }


        /// <summary>
        /// With rewrite false, a repeated name throws from Dictionary.Add; with rewrite true, the
        /// old value is replaced or a new entry is made.
        /// </summary>
        public void AddString(string paramName, string value, bool rewrite = false)
        {
            AddValue(paramName, value, rewrite, TypeName.String);
        }

        public void AddInt(string paramName, int value, bool rewrite = false)
        {
            AddValue(paramName, value, rewrite, TypeName.Integer);
        }

        public void AddFloat(string paramName, float value, bool rewrite = false)
        {
            AddValue(paramName, value, rewrite, TypeName.Float);
        }

        public void AddBool(string paramName, bool value, bool rewrite = false)
        {
            AddValue(paramName, value, rewrite, TypeName.Boolean);
        }

        public void AddObject(string paramName, object value, bool rewrite = false)
        {
            // Any object is accepted, since the Object dictionary holds values of type object.
            AddValue(paramName, value, rewrite, TypeName.Object);
        }

        // ----------------------------------------
        // remove methods
        // ----------------------------------------
        public void RemoveString(string paramName)
        {
            // Removing from a category never added to, or removing a name that is not present,
            // does nothing.
            RemoveValue(paramName, TypeName.String);
        }

        public void RemoveInt(string paramName)
        {
            RemoveValue(paramName, TypeName.Integer);
        }

        public void RemoveFloat(string paramName)
        {
            RemoveValue(paramName, TypeName.Float);
        }

        public void RemoveBool(string paramName)
        {
            RemoveValue(paramName, TypeName.Boolean);
        }

        public void RemoveObject(string paramName)
        {
            RemoveValue(paramName, TypeName.Object);
        }


        // ----------------------------------------
        // contains methods
        // ----------------------------------------
        public bool HasString(string paramName)
        {
            return Contains(paramName, TypeName.String);
        }

        public bool HasInt(string paramName)
        {
            return Contains(paramName, TypeName.Integer);
        }

        public bool HasFloat(string paramName)
        {
            return Contains(paramName, TypeName.Float);
        }

        public bool HasBool(string paramName)
        {
            return Contains(paramName, TypeName.Boolean);
        }

        public bool HasObject(string paramName)
        {
            return Contains(paramName, TypeName.Object);
        }

        private bool Contains(string paramName, string typeName)
        {
            // No dictionary is created here, so checking never allocates one.
            var dictionary = GetDictionaryByTypeName(typeName);
            // A null dictionary means no value of that type was ever stored, so the result is
            // false.
            return dictionary != null && dictionary.Contains(paramName);
        }


        /// <summary>
        /// Empties each existing dictionary but keeps it allocated; categories that were never
        /// created stay null.
        /// </summary>
        public void ClearAll()
        {
            foreach (var typeName in TypeName.Names)
            {
                IDictionary dictionary = GetDictionaryByTypeName(typeName);
                if (dictionary == null) continue;

                dictionary.Clear();
            }
        }

        /// <summary>
        /// Returns true only when every dictionary is either null or holds no keys.
        /// </summary>
        public bool IsEmpty()
        {
            foreach (var typeName in TypeName.Names)
            {
                IDictionary dictionary = GetDictionaryByTypeName(typeName);
                if (dictionary == null) continue;

                if (dictionary.Keys.Count > 0)
                    return false;
            }

            return true;
        }

        // ----------------------------------------
        // serialize methods
        // ----------------------------------------
        public string ToJson()
        {
            // Serializes this object with indentation; under default Newtonsoft settings, a
            // category that is still null is written as a null value.
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

        // ----------------------------------------
        // base class methods
        // ----------------------------------------
        public override string ToString()
        {
            // Builds a readable dump that lists only non-empty categories, each as "<[key] :
            // [value]>" lines between dashed separators.
            var builder = new StringBuilder();

            builder.AppendLine("Type :[" + GetType().Name + "]");
            builder.AppendLine("------------");

            var values = TypeName.Values.ToList();
            for (int i = 0; i < values.Count; i++)
            {
                var dictionary = GetDictionaryByTypeName(values[i]);
                if (dictionary == null) continue;

                if (dictionary.Keys.Count == 0) continue;
                
                builder.AppendLine("[" + values[i] + "] data : ");

                // Every dictionary is keyed by string, so casting each key to string in this loop
                // is always valid.
                foreach (string key in dictionary.Keys)
                {
                    builder.AppendLine("<[" + key + "] : [" + dictionary[key] + "]>");
                }

                builder.AppendLine("------------");
            }

            return builder.ToString();
        }


        // ----------------------------------------
        // service fabric methods
        // ----------------------------------------
        private object GetValue(string paramName, string typeName)
        {
            // Lookup never creates a dictionary, so a missing category and a missing key both lead
            // to the exception below.
            var dict = GetDictionaryByTypeName(typeName);
            if (dict != null && dict.Contains(paramName))
            {
                return dict[paramName];
            }
            else
            {
                throw new Exception("No value of type: [" + typeName + "] by key : [" + paramName + "] found. Returning default value.");
            }
        }

        private void AddValue(string paramName, object value, bool rewrite, string typeName)
        {
            // initIfNull creates the dictionary on first use, so adding always has a target.
            var dict = GetDictionaryByTypeName(typeName, initIfNull: true);

            if (rewrite)
            {
                // The non-generic indexer replaces an entry or inserts a new one. The value's
                // runtime type must match the dictionary's value type, which the typed Add methods
                // ensure.
                dict[paramName] = value;
            }
            else
            {
                dict.Add(paramName, value);
            }
        }

        private void RemoveValue(string paramName, string typeName)
        {
            // Dictionary.Remove on a missing key just returns false, so absent names cause no
            // error.
            var dict = GetDictionaryByTypeName(typeName);
            if (dict != null)
            {
                dict.Remove(paramName);
            }
        }


        /// <summary>
        /// Maps a type tag to its dictionary field; a tag outside the five cases leaves the result
        /// null. With initIfNull, a null field is created and stored back, so later calls see the
        /// same instance.
        /// </summary>
        private IDictionary GetDictionaryByTypeName(string typeName, bool initIfNull = false)
        {
            ValidateTypeName(typeName);

            IDictionary result = null;
            switch (typeName)
            {
                case TypeName.String:
                    if (initIfNull)
                    {
                        // Assigning back to the field is what keeps the new dictionary; returning
                        // it alone would lose the values added to it.
                        _stringData = _stringData ?? new Dictionary<string, string>();
                    }

                    result = _stringData;
                    break;

                case TypeName.Integer:
                    if (initIfNull)
                    {
                        _integerData = _integerData ?? new Dictionary<string, int>();
                    }

                    result = _integerData;
                    break;

                case TypeName.Float:
                    if (initIfNull)
                    {
                        _floatData = _floatData ?? new Dictionary<string, float>();
                    }

                    result = _floatData;
                    break;

                case TypeName.Boolean:
                    if (initIfNull)
                    {
                        _booleanData = _booleanData ?? new Dictionary<string, bool>();
                    }

                    result = _booleanData;
                    break;

                case TypeName.Object:
                    if (initIfNull)
                    {
                        _objectData = _objectData ?? new Dictionary<string, object>();
                    }

                    result = _objectData;
                    break;
            }

            return result;
        }

        private static void ValidateTypeName(string typeName)
        {
        }
    }
}
