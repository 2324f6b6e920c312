// Stand-in for BWMiniJSON.Json (a renamed copy of the public-domain MiniJSON, not on NuGet),
// handing on to Newtonsoft.Json with MiniJSON's shapes: objects as Dictionary<string, object>,
// arrays as List<object>, integers as long, other numbers as double, strings left as written
// (no date parsing); invalid text gives null.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace BWMiniJSON
{
    public static class Json
    {
        public static object Deserialize(string json)
        {
            if (json == null) return null;
            try
            {
                using (var reader = new JsonTextReader(new StringReader(json)) { DateParseHandling = DateParseHandling.None })
                    return ToObject(JToken.ReadFrom(reader));
            }
            catch (JsonException)
            {
                return null;
            }
        }

        public static string Serialize(object obj)
        {
            return JsonConvert.SerializeObject(obj);
        }

        private static object ToObject(JToken token)
        {
            switch (token.Type)
            {
                case JTokenType.Object:
                    return ((JObject)token).Properties().ToDictionary(p => p.Name, p => ToObject(p.Value));
                case JTokenType.Array:
                    return token.Select(ToObject).ToList();
                case JTokenType.Integer:
                    var value = ((JValue)token).Value;
                    return value is long ? value : (object)(double)token;
                case JTokenType.Float:
                    return (double)token;
                case JTokenType.Null:
                    return null;
                default:
                    return ((JValue)token).Value;
            }
        }
    }
}
