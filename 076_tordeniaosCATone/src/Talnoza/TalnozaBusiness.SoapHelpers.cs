/*
 * Calls a SOAP 1.2 web service over HTTP and pulls the useful text out of its reply.
 * SoapV1_2WebService posts the envelope bytes built by HashtableToSoap12, reads the whole reply as
 * UTF-8, then either takes the plain text before the first tag or parses the envelope and returns
 * the markup inside the Body's first grandchild. HashtableToString and ObjectToSoapXml turn
 * parameters or objects into text.
 */
using System;
using System.Linq;
using System.Text;
using System.Xml;
using Newtonsoft.Json;
using System.Net;
using System.Xml.Serialization;
using System.Collections;
using System.IO;
using tordenia.os.Util;

namespace tordenia.os.CATone.Talnoza
{
    public partial class TalnozaBusiness : TalnozaService
    {

        #region 辅助方法
        /// <summary>
        /// hashtable转字符串
        /// </summary>
        /// <param name="hashtable"></param>
        /// <returns></returns>
        public static string HashtableToString(Hashtable hashtable)
        {
            StringBuilder stringBuilder = new StringBuilder();
            // Entries come out in hash table order, not insertion order, and a null value throws
            // on ToString.
            foreach (DictionaryEntry item in hashtable)
            {
                stringBuilder.Append(item.Key.ToString());
                stringBuilder.Append(": ");
                stringBuilder.Append(item.Value.ToString());
                stringBuilder.Append(Environment.NewLine);
            }
            return stringBuilder.ToString();
        }

        /// <summary>
        /// 此方法是通过映射到WebService的URL来调用WebService方法的
        /// </summary>
        /// <param name="URL">WebService的URL地址: e.g. http://localhost/wstest.asmx </param>
        /// <param name="MethodName">要调用的WebService方法名称</param>
        /// <param name="Pars">要传递的参数项,以Hashtable对象形式传递参数.参数名为HashTable.Name属性,参数值为HashTable.Value属性 </param>
        /// <param name="XmlNs">命名空间: e.g. http://localhost/</param>
        /// <returns></returns>
        public static string SoapV1_2WebService(string URL, string MethodName, Hashtable Pars, string XmlNs,bool flag=false)
        {
            string result = "";
            HttpWebRequest request = WebRequest.Create(URL) as HttpWebRequest;
            request.Method = "POST";
            request.ContentType = "application/soap+xml; charset=utf-8";
            request.Credentials = CredentialCache.DefaultCredentials;
            // Timeout is in milliseconds, so a call waits at most ten seconds for a response.
            request.Timeout = 10000;
            byte[] Buffer = HashtableToSoap12(Pars, XmlNs, MethodName);

            // The length must be set before GetRequestStream, since the header is sent once the
            // stream opens.
            request.ContentLength = Buffer.Length;
            Stream stream = request.GetRequestStream();
            stream.Write(Buffer, 0, Buffer.Length);
            stream.Close();
            WebResponse webResponse = request.GetResponse();
            XmlDocument xmlDoc = new XmlDocument();
            // With no resolver, loading the reply never fetches external DTDs or entities.
            xmlDoc.XmlResolver = null;
            StreamReader sr = new StreamReader(webResponse.GetResponseStream(), System.Text.Encoding.UTF8);
            string xmlStr = sr.ReadToEnd();
            sr.Close();
            //返回的是字符串结果单独处理
            if (flag)
            {
                if (!string.IsNullOrWhiteSpace(xmlStr))
                    result = xmlStr.Substring(0, xmlStr.IndexOf('<'));
                return result.Trim();
            }
            xmlDoc.LoadXml(xmlStr.Trim());

            XmlNamespaceManager mgr = new XmlNamespaceManager(xmlDoc.NameTable);
            mgr.AddNamespace("soap12", "http://www.w3.org/2003/05/soap-envelope");

            //获取数据部分
            result = xmlDoc.SelectSingleNode("//soap12:Body/*/*", mgr).InnerXml;//*表示 任意节点名
            return result;
        }

        /// <summary>
        /// 将 Object 对象进行XML序列化操作
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        private static string ObjectToSoapXml(object o)
        {
            XmlSerializer mySerializer = new XmlSerializer(o.GetType());
            MemoryStream ms = new MemoryStream();
            mySerializer.Serialize(ms, o);
            XmlDocument xmlDoc = new XmlDocument();

            // XmlSerializer writes UTF-8 to the stream by default, so decoding with UTF-8 matches
            // it.
            xmlDoc.LoadXml(System.Text.Encoding.UTF8.GetString(ms.ToArray()).Trim());

            // Drops the root wrapper: serializing an object to <Foo><A>1</A></Foo> yields
            // "<A>1</A>".
            if (xmlDoc.DocumentElement != null)
                return xmlDoc.DocumentElement.InnerXml;
            else
                return o.ToString();

        }
        #endregion
    }
}
