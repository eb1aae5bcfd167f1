// Replacement for Gson as IKVM-converted (not served): toJson and fromJson to a string map, handing on to Newtonsoft.Json.
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace com.google.gson
{
    public class Gson
    {
        public string toJson(object src) { return JsonConvert.SerializeObject(ToNet(src)); }

        private static object ToNet(object o)
        {
            if (o is global::java.util.HashMap map)
            {
                var d = new Dictionary<string, object>();
                foreach (var kv in map.Pairs()) d[kv.Key == null ? "null" : kv.Key.ToString()] = ToNet(kv.Value);
                return d;
            }
            return o;
        }

        // the converted callers read JSON objects as Map<String,String> (their TypeToken)
        public object fromJson(string json, global::java.lang.reflect.Type typeOfT)
        {
            // typeOfT is ignored: every call gives a HashMap of top-level names to text or null,
            // where Gson builds whatever type the token names.
            var obj = JObject.Parse(json);
            var map = new global::java.util.HashMap();
            foreach (var p in obj.Properties())
            {
                string value = p.Value.Type == JTokenType.Null ? null
                    : p.Value.Type == JTokenType.Boolean ? ((bool)p.Value ? "true" : "false")
                    : p.Value is JValue v ? System.Convert.ToString(v.Value, System.Globalization.CultureInfo.InvariantCulture)
                    : p.Value.ToString(Formatting.None);
                map.put(p.Name, value);
            }
            return map;
        }
    }
}

namespace com.google.gson.reflect
{
    public class TypeToken
    {
        private sealed class TokenType : global::java.lang.reflect.Type
        {
            public readonly System.Type Owner;
            public TokenType(System.Type owner) { Owner = owner; }
        }

        protected TypeToken() { }
        public global::java.lang.reflect.Type getType() { return new TokenType(GetType()); }
    }
}
