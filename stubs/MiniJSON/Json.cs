// Stand-in for MiniJSON (the public-domain JSON helper), on Newtonsoft.Json: Serialize writes dictionaries as objects,
// lists as arrays, numbers and bools as such, anything else as its string; Deserialize reads JSON into
// Dictionary<string,object>, List<object>, string, long, double, bool and null.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace MiniJSON
{
    public static class Json
    {
        public static string Serialize(object zObj)
        {
            StringBuilder sb = new StringBuilder();
            Write(sb, zObj);
            return sb.ToString();
        }

        private static void Write(StringBuilder zSb, object zValue)
        {
            if (zValue == null) zSb.Append("null");
            else if (zValue is bool b) zSb.Append(b ? "true" : "false");
            else if (zValue is IDictionary dict)
            {
                zSb.Append('{');
                bool first = true;
                foreach (DictionaryEntry e in dict)
                {
                    if (!first) zSb.Append(',');
                    first = false;
                    zSb.Append(JsonConvert.ToString(e.Key.ToString())).Append(':');
                    Write(zSb, e.Value);
                }
                zSb.Append('}');
            }
            else if (zValue is IList list && !(zValue is string))
            {
                zSb.Append('[');
                for (int i = 0; i < list.Count; i++) { if (i > 0) zSb.Append(','); Write(zSb, list[i]); }
                zSb.Append(']');
            }
            else if (zValue is float f) zSb.Append(f.ToString("R", CultureInfo.InvariantCulture));
            else if (zValue is double || zValue is decimal) zSb.Append(Convert.ToDouble(zValue).ToString("R", CultureInfo.InvariantCulture));
            else if (zValue is int || zValue is uint || zValue is long || zValue is ulong || zValue is short || zValue is ushort || zValue is byte || zValue is sbyte)
                zSb.Append(Convert.ToString(zValue, CultureInfo.InvariantCulture));
            else zSb.Append(JsonConvert.ToString(zValue.ToString()));
        }

        public static object Deserialize(string zJson)
        {
            if (zJson == null) return null;
            try
            {
                JsonTextReader reader = new JsonTextReader(new StringReader(zJson)) { DateParseHandling = DateParseHandling.None };
                return Read(JToken.ReadFrom(reader));
            }
            catch (JsonException) { return null; }
        }

        private static object Read(JToken zToken)
        {
            switch (zToken.Type)
            {
                case JTokenType.Object:
                    Dictionary<string, object> dict = new Dictionary<string, object>();
                    foreach (JProperty p in ((JObject)zToken).Properties()) dict[p.Name] = Read(p.Value);
                    return dict;
                case JTokenType.Array:
                    List<object> list = new List<object>();
                    foreach (JToken t in (JArray)zToken) list.Add(Read(t));
                    return list;
                case JTokenType.Integer: return zToken.Value<long>();
                // A number with an exponent but no decimal point, such as 1e5, arrives here as the
                // double 100000; MiniJSON reads only numbers containing '.' as double and tries
                // all others as long.
                case JTokenType.Float: return zToken.Value<double>();
                case JTokenType.Boolean: return zToken.Value<bool>();
                case JTokenType.Null: case JTokenType.Undefined: return null;
                default: return ((JValue)zToken).Value?.ToString();
            }
        }
    }
}
