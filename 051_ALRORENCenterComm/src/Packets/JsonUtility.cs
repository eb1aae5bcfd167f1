/*
 * Converts between Newtonsoft JSON arrays and objects and dynamic ExpandoObject records, turning
 * every field value into a string on the way. The array overloads loop over elements and hand each
 * one to the single-object overloads, so one record shape is used in both directions.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Collections;
using System.Dynamic;

namespace ALROREN.Center.Comm.Packets
{
    public static class JsonUtility
    {
        public static JArray ConvertTo(IEnumerable<object> list)
        {
            JArray jarr = new JArray();
            // Because item is dynamic, the ConvertTo overload is picked at run time from each
            // element's actual type; an ExpandoObject element goes to the dictionary-based
            // overload below.
            foreach (dynamic item in list)
            {
                jarr.Add(ConvertTo(item));
            }
            return jarr;
        }

        public static IEnumerable<object> ConvertTo(JArray arr)
        {
            // A null array yields null rather than an empty list.
            if (arr == null)
            {
                return null;
            }
            List<object> list = new List<object>();
            // Each element is cast to JObject, so an array holding plain values or nested arrays
            // throws InvalidCastException here.
            foreach (JObject jobj in arr)
            {
                list.Add(ConvertTo(jobj));
            }
            return list;
        }

        public static dynamic ConvertTo(JObject obj)
        {
            dynamic item = new ExpandoObject();
            var dict = item as IDictionary<string, Object>;
            foreach (var pair in obj)
            {
                // Every value is stored as its ToString text, so numbers become strings and nested
                // objects or arrays become their JSON text.
                dict.Add(pair.Key, pair.Value.ToString());
            }
            return item;
        }

        public static JObject ConvertTo(dynamic item)
        {
            var dict = item as IDictionary<string, Object>;
            if (dict != null)
            {
                JObject jObj = new JObject();
                foreach (var kv in dict)
                {
                    // A null value stays a JSON null instead of being turned into text.
                    if (kv.Value == null)
                        jObj[kv.Key] = null;
                    else if (kv.Value is DateTime)
                        jObj[kv.Key] = ((DateTime)kv.Value).ToString("yyyy-MM-dd HH:mm:ss.fff");
                    else
                        jObj[kv.Key] = kv.Value.ToString();
                }
                return jObj;
            }
            else
            {
                // Anything that is not a string-keyed dictionary gives null instead of throwing.
                return null;
            }
        }
    }
}
