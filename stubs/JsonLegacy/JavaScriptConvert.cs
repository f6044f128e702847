// Stand-in for old Json.NET 1.x types (JavaScriptArray, JavaScriptObject, JavaScriptConvert), which
// RiskDB/Handler.cs uses; parsing is handed on to the served Newtonsoft.Json (JToken).
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json.Linq;

namespace Newtonsoft.Json
{
    /// <summary>A JSON array: its items as JavaScriptObject, JavaScriptArray or primitive values.</summary>
    public class JavaScriptArray : List<object>
    {
    }

    /// <summary>A JSON object: its properties by name.</summary>
    public class JavaScriptObject : Dictionary<string, object>
    {
    }

    public static class JavaScriptConvert
    {
        /// <summary>
        /// Parses JSON text into JavaScriptObject / JavaScriptArray trees whose leaves are string,
        /// long (integers), double (other numbers), bool or null. Date-like strings stay strings.
        /// </summary>
        public static object DeserializeObject(string value)
        {
            using (JsonTextReader reader = new JsonTextReader(new StringReader(value)))
            {
                reader.DateParseHandling = DateParseHandling.None;
                return ToLegacy(JToken.ReadFrom(reader));
            }
        }

        private static object ToLegacy(JToken token)
        {
            JObject obj = token as JObject;
            if (obj != null)
            {
                JavaScriptObject result = new JavaScriptObject();
                foreach (JProperty property in obj.Properties())
                {
                    result[property.Name] = ToLegacy(property.Value);
                }
                return result;
            }
            JArray array = token as JArray;
            if (array != null)
            {
                JavaScriptArray result = new JavaScriptArray();
                foreach (JToken item in array)
                {
                    result.Add(ToLegacy(item));
                }
                return result;
            }
            return ((JValue)token).Value;
        }
    }
}
