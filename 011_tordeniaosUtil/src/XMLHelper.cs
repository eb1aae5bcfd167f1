/*
 * Deserializes an XML string into an instance of T with XmlSerializer.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace tordenia.os.Util
{
    public class XMLHelper
    {
        public static T XmlToObject<T>(string xml)
        {
            StringReader sr = null;
            XmlTextReader xrd = null;
            object result = null;

            try
            {
                sr = new StringReader(xml);
                xrd = new XmlTextReader(sr);
                // With no resolver set, external resources the document refers to, such as
                // external DTDs, are not fetched.
                xrd.XmlResolver = null;
                XmlSerializer xmldes = new XmlSerializer(typeof(T));
                result = xmldes.Deserialize(xrd);
            }
            catch (Exception ex)
            {
                // Errors are logged at info level and swallowed. result stays null and is cast to
                // T, so for a reference type the caller gets null.
                Logger.GetRoot().InfoFormat("序列化xml异常：" + ex.Message);
            }
            finally
            {
                if (xrd != null)
                {
                    xrd.Close();
                }

                if (sr != null)
                {
                    sr.Close();
                }
            }
            return (T)result;
        }
    }
}
