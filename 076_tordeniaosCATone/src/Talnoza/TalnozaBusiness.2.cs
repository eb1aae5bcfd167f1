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
    public class TalnozaBusiness : TalnozaService
    {
        /// <summary>
        /// 获取联席登记填写人返回数据：获取组织人员信息
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public FkResultResponse FkResult(FkResultRequest request)
        {
            // Every failure, including an empty reply, becomes a response built with false and the
            // exception message, so callers get an object rather than an exception.
            FkResultResponse result = null;
            string resultStr = "";

            //创建Hashtable存储webService方法所需的参数
            Hashtable ht = new Hashtable();
            ht.Add("FName", request.FName);

            try
            {
                // The logged data shows the request parameters as they are sent.
                Logger.GetRoot().Info(string.Format("【示例客户】访客预约组织人员信息的URL:{0},数据：{1}", TalnozaConfig.Url, HashtableToString(ht)));
                // The reply is the inner XML of the first grandchild of soap12:Body, which is
                // expected to be JSON.
                resultStr = SoapV1_2WebService(TalnozaConfig.Url, "GetFkResult", ht, "http://tempuri.org/");
                if (!string.IsNullOrWhiteSpace(resultStr))
                {
                    Logger.GetRoot().Info("【示例客户】访客预约获取组织人员信息的返回结果：\r\n" + resultStr);
                    result = ObjectFactory.JsonDeserializeWithFormat<FkResultResponse>(resultStr);
                }
                else
                {
                    throw new Exception("【示例客户】访客预约获取组织人员信息的返回结果为空！");
                }
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error("无法解析【示例客户】访客预约获取组织人员信息的结果", e);
                result = new FkResultResponse(false, e.Message);
            }
            return result;
        }

        /// <summary>
        /// 访客提交数据后触发bpm进行访客权限申请
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public FkToBpmResponse FkToBpm(FkToBpmRequest request) {
            FkToBpmResponse result = null;
            string resultStr = "";
            // Used only in the log line; the call itself posts to TalnozaConfig.Url.
            string WebServices = TalnozaConfig.Url + "?op=FK_TO_BPM";
            //创建Hashtable存储webService方法所需的参数
            string requestStr = ObjectFactory.JsonSerializeNoFormat<FkToBpmRequest>(request);
            Hashtable ht = new Hashtable();
            ht.Add("jsonStr", requestStr);

            try
            {
                Logger.GetRoot().Info(string.Format("【示例客户】访客预约提交成功触发BPM审批的URL:{0},数据：{1}", WebServices, HashtableToString(ht)));
                // With flag set, only the text before the first '<' is kept, because this
                // service's reply begins with the JSON ahead of any markup.
                resultStr = SoapV1_2WebService(TalnozaConfig.Url, "FK_TO_BPM", ht, "http://tempuri.org/",true);
                if (!string.IsNullOrWhiteSpace(resultStr))
                {
                    Logger.GetRoot().Info("【示例客户】访客预约提交成功触发BPM审批的返回结果：\r\n" + resultStr);
                    result = ObjectFactory.JsonDeserializeWithFormat<FkToBpmResponse>(resultStr);
                }
                else
                {
                    throw new Exception("【示例客户】访客预约提交成功触发BPM审批的返回结果为空！");
                }
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error("【示例客户】访客预约提交成功触发BPM审批失败", e);
                result = new FkToBpmResponse(false, e.Message);
            }
            return result;
        }

        #region 辅助方法
        /// <summary>
        /// hashtable转字符串
        /// </summary>
        /// <param name="hashtable"></param>
        /// <returns></returns>
        public static string HashtableToString(Hashtable hashtable)
        {
            // A null value throws NullReferenceException here, so every parameter must be
            // non-null.
            StringBuilder stringBuilder = new StringBuilder();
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
            // Timeout is 10000 ms, so a call that gets no response within 10 seconds fails with a
            // WebException.
            request.Timeout = 10000;
            byte[] Buffer = HashtableToSoap12(Pars, XmlNs, MethodName);

            request.ContentLength = Buffer.Length;
            Stream stream = request.GetRequestStream();
            stream.Write(Buffer, 0, Buffer.Length);
            stream.Close();
            WebResponse webResponse = request.GetResponse();
            XmlDocument xmlDoc = new XmlDocument();
            // A null resolver keeps LoadXml from fetching external DTDs or entities named in the
            // reply.
            xmlDoc.XmlResolver = null;
            StreamReader sr = new StreamReader(webResponse.GetResponseStream(), System.Text.Encoding.UTF8);
            string xmlStr = sr.ReadToEnd();
            sr.Close();
            //返回的是字符串结果单独处理
            if (flag)
            {
                // If the reply holds no '<', IndexOf returns -1 and Substring throws
                // ArgumentOutOfRangeException. If it starts with '<', the result is an empty
                // string.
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
        /// 封装请求参数为SOAP 1.2 
        /// </summary>
        /// <param name="ht"></param>
        /// <param name="XmlNs"></param>
        /// <param name="MethodName"></param>
        /// <returns></returns>
        private static byte[] HashtableToSoap12(Hashtable ht, string XmlNs, string MethodName)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(@"<soap12:Envelope xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" xmlns:xsd=""http://www.w3.org/2001/XMLSchema"" xmlns:soap12=""http://www.w3.org/2003/05/soap-envelope""></soap12:Envelope>".Trim());

            XmlDeclaration xmldecl;
            xmldecl = xmlDoc.CreateXmlDeclaration("1.0", "utf-8", null);
            // The declaration goes in before the root element so the envelope begins with the XML
            // declaration.
            xmlDoc.InsertBefore(xmldecl, xmlDoc.DocumentElement);

            XmlElement xmlBody = xmlDoc.CreateElement("soap12", "Body", "http://www.w3.org/2003/05/soap-envelope");

            // The method element is created without a prefix and then given xmlns, so the name and
            // its children carry XmlNs.
            XmlElement xmlMethod = xmlDoc.CreateElement(MethodName);
            xmlMethod.SetAttribute("xmlns", XmlNs);

            // Hashtable order is not defined, so parameter order in the body is not fixed; the
            // service must match by name.
            foreach (string k in ht.Keys)
            {
                XmlElement xe = xmlDoc.CreateElement(k);
                xe.InnerXml = ObjectToSoapXml(ht[k]);
                xmlMethod.AppendChild(xe);
            }
            xmlBody.AppendChild(xmlMethod);
            xmlDoc.DocumentElement.AppendChild(xmlBody);

            return System.Text.Encoding.UTF8.GetBytes(xmlDoc.OuterXml);

        }

        /// <summary>
        /// 将 Object 对象进行XML序列化操作
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        private static string ObjectToSoapXml(object o)
        {
            // The value is serialized into its own element and only its inner XML is kept. For a
            // string, this is the escaped text.
            XmlSerializer mySerializer = new XmlSerializer(o.GetType());
            MemoryStream ms = new MemoryStream();
            mySerializer.Serialize(ms, o);
            XmlDocument xmlDoc = new XmlDocument();

            // XmlSerializer writes a byte-order mark, and Trim strips it before parsing.
            xmlDoc.LoadXml(System.Text.Encoding.UTF8.GetString(ms.ToArray()).Trim());

            if (xmlDoc.DocumentElement != null)
                return xmlDoc.DocumentElement.InnerXml;
            else
                return o.ToString();

        }
        #endregion
    }
}
