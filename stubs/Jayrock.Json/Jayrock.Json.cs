// Stand-in for Jayrock.Json (not served by the package registry): JsonConvert.Import and the JsonObject
// indexer that the premise apps' scheduled task reads its arguments with. The parsing is handed on to
// Newtonsoft.Json.
using Newtonsoft.Json.Linq;

namespace Jayrock.Json
{
    public class JsonObject
    {
        readonly JObject _members;

        internal JsonObject(JObject members)
        {
            _members = members;
        }

        /// <summary>The member's value (a string, number, bool, JsonObject...), or null when absent.</summary>
        public object this[string name]
        {
            get { return Import(_members[name]); }
        }

        internal static object Import(JToken token)
        {
            if (token is JObject)
                return new JsonObject((JObject)token);
            if (token is JValue)
                return ((JValue)token).Value;
            return token;
        }
    }
}

namespace Jayrock.Json.Conversion
{
    public static class JsonConvert
    {
        public static object Import(string text)
        {
            return JsonObject.Import(JToken.Parse(text));
        }
    }
}
