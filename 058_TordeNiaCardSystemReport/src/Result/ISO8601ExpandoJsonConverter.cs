/*
 * Serializes ExpandoObject instances for JavaScriptSerializer, turning DateTime members into ISO
 * 8601-style strings and leaving other values as they are. Deserialization throws
 * NotSupportedException.
 */
namespace TordeNia.CardSystem.Report.Result
{
    using System;
    using System.Collections.Generic;
    using System.Dynamic;
    using System.Linq;
    using System.Web.Script.Serialization;

    public class ISO8601ExpandoJsonConverter : JavaScriptConverter
    {
        public override object Deserialize(IDictionary<string, object> dictionary, Type type, JavaScriptSerializer serializer)
        {
            throw new NotSupportedException();
        }

        public override IDictionary<string, object> Serialize(object obj, JavaScriptSerializer serializer)
        {
            // Values are copied into a new dictionary, so the rewrite changes the copy and not the
            // ExpandoObject.
            var dict = ((ExpandoObject)obj).ToDictionary(i => i.Key, i => i.Value);
            // Keys are snapshotted with ToList because assigning dict[key] while enumerating Keys
            // would invalidate the enumerator. Dates come out as year-month-day, a literal T, then
            // 24-hour time to seconds, with no offset.
            foreach (var key in dict.Keys.ToList())
            {
                if (dict[key] is DateTime)
                {
                    var content = (DateTime)dict[key];
                    dict[key] = content.ToString("yyyy-MM-ddTHH:mm:ss");
                }
            }

            return dict;
        }

        public override IEnumerable<Type> SupportedTypes
        {
            get { yield return typeof(ExpandoObject); }
        }
    }
}
