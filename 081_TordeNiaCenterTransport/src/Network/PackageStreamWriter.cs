/*
 * Writes packages to a stream as line-delimited JSON: WritePackage serializes a Package with
 * JavaScriptSerializer, writes it as one line and flushes. The registered ExpandoJsonConverter
 * makes ExpandoObject values inside a package serialize as plain name/value objects with DateTime
 * values as text. It cannot read them back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Web.Script.Serialization; 

using TordeNia.Center.Transport.Pakcages;



namespace TordeNia.Center.Transport.Network
{
    public class ExpandoJsonConverter : JavaScriptConverter
    {
        public override object Deserialize(IDictionary<string, object> dictionary, Type type,
                                               JavaScriptSerializer serializer)
        {
            throw new NotSupportedException();
        }

        public override IDictionary<string, object> Serialize(object obj, JavaScriptSerializer serializer)
        {
            // Copies the entries so that the DateTime rewrite never alters the source
            // ExpandoObject.
            var result = ((IDictionary<string, object>)obj).ToDictionary(i => i.Key, i => i.Value);

            // Keys are taken as a list first because assigning to the dictionary while enumerating
            // its key collection would throw.
            foreach (var key in result.Keys.ToList())
            {
                if (result[key] is DateTime)
                {
                    var time = (DateTime)result[key];
                    // The format keeps whole seconds and drops fractions and any time-zone offset.
                    result[key] = time.ToString("yyyy-MM-ddTHH:mm:ss");
                }
            }
            
            return result;
        }

        public override IEnumerable<Type> SupportedTypes
        {
            get
            {
                yield return typeof(System.Dynamic.ExpandoObject);
            }
        }
    }/// <summary>
    /// 数据包输出流
    /// </summary>
    public class PackageStreamWriter:IDisposable
    {
        /// <summary>
        /// 输出流
        /// </summary>
        private StreamWriter writer;

        private JavaScriptSerializer serial;

        public PackageStreamWriter(Stream stream)
        {
            writer = new StreamWriter(stream);
            serial = new JavaScriptSerializer();
            serial.RegisterConverters(new[] {new ExpandoJsonConverter()});
        }

        /// <summary>
        /// 写入一个消息包
        /// </summary>
        /// <param name="package"></param>
        public virtual void WritePackage(Package package)
        {
            var str = serial.Serialize(package);
            writer.WriteLine(str);
            // Flushing after each package lets the reader see each line as soon as it is written.
            writer.Flush();
        }

        public void Dispose()
        {
            if (serial != null)
                serial = null;
        }
    }
}
