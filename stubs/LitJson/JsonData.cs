// Stand-in for LitJson: JsonData, a JSON tree node (object / array / string / number / bool), with the members the game uses.
using System;
using System.Collections.Generic;
using System.Globalization;
using Newtonsoft.Json.Linq;

namespace LitJson
{
    public class JsonData
    {
        private enum Kind { None, Object, Array, String, Int, Long, Double, Boolean }

        private Kind m_kind;
        private Dictionary<string, JsonData> m_object;
        private List<string> m_keys;
        private List<JsonData> m_array;
        private string m_string;
        private long m_long;
        private double m_double;
        private bool m_bool;

        public JsonData()
        {
        }

        private JsonData(int value)
        {
            m_kind = Kind.Int;
            m_long = value;
        }

        private JsonData(long value)
        {
            m_kind = value >= int.MinValue && value <= int.MaxValue ? Kind.Int : Kind.Long;
            m_long = value;
        }

        private JsonData(double value)
        {
            m_kind = Kind.Double;
            m_double = value;
        }

        private JsonData(bool value)
        {
            m_kind = Kind.Boolean;
            m_bool = value;
        }

        private JsonData(string value)
        {
            m_kind = Kind.String;
            m_string = value;
        }

        public bool IsObject { get { return m_kind == Kind.Object; } }
        public bool IsArray { get { return m_kind == Kind.Array; } }
        public bool IsString { get { return m_kind == Kind.String; } }
        public bool IsInt { get { return m_kind == Kind.Int; } }
        public bool IsLong { get { return m_kind == Kind.Long; } }
        public bool IsDouble { get { return m_kind == Kind.Double; } }
        public bool IsBoolean { get { return m_kind == Kind.Boolean; } }

        public int Count
        {
            get
            {
                if (m_kind == Kind.Object)
                    return m_keys.Count;
                if (m_kind == Kind.Array)
                    return m_array.Count;
                throw new InvalidOperationException("JsonData is neither an object nor an array");
            }
        }

        public ICollection<string> Keys
        {
            get
            {
                EnsureObject();
                return m_keys.AsReadOnly();
            }
        }

        public JsonData this[string key]
        {
            get
            {
                EnsureObject();
                return m_object[key];
            }
            set
            {
                EnsureObject();
                if (!m_object.ContainsKey(key))
                    m_keys.Add(key);
                m_object[key] = value;
            }
        }

        public JsonData this[int index]
        {
            get
            {
                if (m_kind != Kind.Array)
                    throw new InvalidOperationException("JsonData is not an array");
                return m_array[index];
            }
        }

        public int Add(object value)
        {
            EnsureArray();
            m_array.Add(Wrap(value));
            return m_array.Count - 1;
        }

        public string ToJson()
        {
            return ToToken(this).ToString(Newtonsoft.Json.Formatting.None);
        }

        public override string ToString()
        {
            switch (m_kind)
            {
                case Kind.String: return m_string;
                case Kind.Int:
                case Kind.Long: return m_long.ToString(CultureInfo.InvariantCulture);
                case Kind.Double: return m_double.ToString(CultureInfo.InvariantCulture);
                case Kind.Boolean: return m_bool.ToString();
                case Kind.Object:
                case Kind.Array: return ToJson();
                default: return string.Empty;
            }
        }

        #region conversions
        public static implicit operator JsonData(int value) { return new JsonData(value); }
        public static implicit operator JsonData(long value) { return new JsonData(value); }
        public static implicit operator JsonData(string value) { return new JsonData(value); }

        public static explicit operator int(JsonData data)
        {
            CheckNumber(data, "int");
            return data.m_kind == Kind.Double ? (int)data.m_double : (int)data.m_long;
        }

        public static explicit operator long(JsonData data)
        {
            CheckNumber(data, "long");
            return data.m_kind == Kind.Double ? (long)data.m_double : data.m_long;
        }

        public static explicit operator double(JsonData data)
        {
            CheckNumber(data, "double");
            return data.m_kind == Kind.Double ? data.m_double : data.m_long;
        }

        public static explicit operator bool(JsonData data)
        {
            if (data == null || data.m_kind != Kind.Boolean)
                throw new InvalidCastException("JsonData doesn't hold a bool");
            return data.m_bool;
        }

        public static explicit operator string(JsonData data)
        {
            if (data == null)
                return null;
            if (data.m_kind != Kind.String)
                throw new InvalidCastException("JsonData doesn't hold a string");
            return data.m_string;
        }
        #endregion

        #region internals
        private static void CheckNumber(JsonData data, string target)
        {
            if (data == null || (data.m_kind != Kind.Int && data.m_kind != Kind.Long && data.m_kind != Kind.Double))
                throw new InvalidCastException("JsonData doesn't hold a number convertible to " + target);
        }

        private void EnsureObject()
        {
            if (m_kind == Kind.Object)
                return;
            if (m_kind != Kind.None)
                throw new InvalidOperationException("JsonData is not an object");
            m_kind = Kind.Object;
            m_object = new Dictionary<string, JsonData>();
            m_keys = new List<string>();
        }

        private void EnsureArray()
        {
            if (m_kind == Kind.Array)
                return;
            if (m_kind != Kind.None)
                throw new InvalidOperationException("JsonData is not an array");
            m_kind = Kind.Array;
            m_array = new List<JsonData>();
        }

        private static JsonData Wrap(object value)
        {
            if (value == null) return null;
            if (value is JsonData) return (JsonData)value;
            if (value is string) return new JsonData((string)value);
            if (value is bool) return new JsonData((bool)value);
            if (value is double || value is float || value is decimal)
                return new JsonData(Convert.ToDouble(value, CultureInfo.InvariantCulture));
            if (value is IConvertible && value.GetType().IsPrimitive)
                return new JsonData(Convert.ToInt64(value, CultureInfo.InvariantCulture));
            return JsonMapper.ToObject(JsonMapper.ToJson(value));
        }

        internal static JsonData FromToken(JToken token)
        {
            switch (token.Type)
            {
                case JTokenType.Object:
                {
                    JsonData data = new JsonData();
                    data.EnsureObject();
                    foreach (JProperty prop in ((JObject)token).Properties())
                        data[prop.Name] = FromToken(prop.Value);
                    return data;
                }
                case JTokenType.Array:
                {
                    JsonData data = new JsonData();
                    data.EnsureArray();
                    foreach (JToken item in (JArray)token)
                        data.m_array.Add(FromToken(item));
                    return data;
                }
                case JTokenType.Integer:
                {
                    object v = ((JValue)token).Value;
                    if (v is long || v is int)
                        return new JsonData(Convert.ToInt64(v));
                    return new JsonData(Convert.ToDouble(v, CultureInfo.InvariantCulture));
                }
                case JTokenType.Float: return new JsonData(token.Value<double>());
                case JTokenType.Boolean: return new JsonData(token.Value<bool>());
                case JTokenType.Null:
                case JTokenType.Undefined: return null;
                default: return new JsonData(token.ToString());
            }
        }

        private static JToken ToToken(JsonData data)
        {
            if (data == null)
                return JValue.CreateNull();
            switch (data.m_kind)
            {
                case Kind.Object:
                {
                    JObject obj = new JObject();
                    foreach (string key in data.m_keys)
                        obj[key] = ToToken(data.m_object[key]);
                    return obj;
                }
                case Kind.Array:
                {
                    JArray arr = new JArray();
                    foreach (JsonData item in data.m_array)
                        arr.Add(ToToken(item));
                    return arr;
                }
                case Kind.String: return new JValue(data.m_string);
                case Kind.Int:
                case Kind.Long: return new JValue(data.m_long);
                case Kind.Double: return new JValue(data.m_double);
                case Kind.Boolean: return new JValue(data.m_bool);
                default: return JValue.CreateNull();
            }
        }
        #endregion
    }
}
