// Stand-in for LitJson: JsonMapper, reading JSON text into JsonData and writing objects as JSON (through Newtonsoft.Json).
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace LitJson
{
    public class JsonMapper
    {
        private static readonly JsonSerializerSettings s_writeSettings = new JsonSerializerSettings
        {
            ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
            Formatting = Formatting.None,
        };

        public static JsonData ToObject(string json)
        {
            using (JsonTextReader reader = new JsonTextReader(new System.IO.StringReader(json)))
            {
                reader.DateParseHandling = DateParseHandling.None;
                reader.FloatParseHandling = FloatParseHandling.Double;
                JToken token = JToken.ReadFrom(reader);
                return JsonData.FromToken(token);
            }
        }

        public static string ToJson(object obj)
        {
            JsonData data = obj as JsonData;
            if (data != null)
                return data.ToJson();
            return JsonConvert.SerializeObject(obj, s_writeSettings);
        }
    }
}
