using System;
using System.Linq;
using System.Text;
using tordenia.os.Util;
using System.Net;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Collections;

namespace tordenia.os.CATone.Talnoza
{
    /// <summary>
    /// 访客预约业务公共处理类
    /// </summary>
    public class TalnozaBusiness : TalnozaService
    {
        /// <summary>
        /// 获取访客组织人员信息
        /// </summary>
        public FkResultResponse FkResult(FkResultRequest request)
        {
            FkResultResponse response = null;
            string strResult = "";
            Hashtable hashtable = new Hashtable();
            hashtable.Add("FName", request.FName);
            try
            {
                Logger.GetRoot().Info(string.Format("【示例园区】访客预约组织人员信息的URL:{0},数据：{1}", TalnozaConfig.Url, HashtableToString(hashtable)));
                strResult = SoapV1_2WebService(TalnozaConfig.Url, "GetFkResult", hashtable, "http://tempuri.org/");

                if (!string.IsNullOrWhiteSpace(strResult))
                {
                    Logger.GetRoot().Info("【示例园区】访客预约获取组织人员信息的返回结果：\r\n" + strResult);
                    response = ObjectFactory.JsonDeserializeWithFormat<FkResultResponse>(strResult);
                }
                else
                {
                    throw new Exception("【示例园区】访客预约获取组织人员信息的返回结果为空！");
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法解析【示例园区】访客预约获取组织人员信息的结果", ex);
                response = new FkResultResponse(false, ex.Message);
            }
            return response;
        }

        /// <summary>
        /// 有访客预约时触发BPM审批
        /// </summary>
        public FkToBpmResponse FkToBpm(FkToBpmRequest request)
        {
            FkToBpmResponse response = null;
            string strResult = "";
            string cmdUrl = TalnozaConfig.Url + "?op=FK_TO_BPM";
            string jsonStr = ObjectFactory.JsonSerializeNoFormat<FkToBpmRequest>(request);
            Hashtable hashtable = new Hashtable();
            hashtable.Add("jsonStr", jsonStr);
            try
            {
                Logger.GetRoot().Info(string.Format("【示例园区】访客预约提交成功触发BPM审批的URL:{0},数据：{1}", cmdUrl, HashtableToString(hashtable)));
                strResult = SoapV1_2WebService(TalnozaConfig.Url, "FK_TO_BPM", hashtable, "http://tempuri.org/", true);

                if (!string.IsNullOrWhiteSpace(strResult))
                {
                    Logger.GetRoot().Info("【示例园区】访客预约提交成功触发BPM审批的返回结果：\r\n" + strResult);
                    response = ObjectFactory.JsonDeserializeWithFormat<FkToBpmResponse>(strResult);
                }
                else
                {
                    throw new Exception("【示例园区】访客预约提交成功触发BPM审批的返回结果为空！");
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("【示例园区】访客预约提交成功触发BPM审批失败", ex);
                response = new FkToBpmResponse(false, ex.Message);
            }
            return response;
        }

        public static string HashtableToString(Hashtable hashtable)
        {
            StringBuilder sb = new StringBuilder();
            foreach (DictionaryEntry item in hashtable)
            {
                sb.Append(item.Key.ToString());
                sb.Append(": ");
                sb.Append(item.Value.ToString());
                sb.Append(Environment.NewLine);
            }
            return sb.ToString();
        }

        public static string SoapV1_2WebService(string URL, string MethodName, Hashtable Pars, string XmlNs, bool flag = false)
        {
            string result = "";
            //转换为HTTP请求
            HttpWebRequest Http = (HttpWebRequest)WebRequest.Create(URL);
            Http.Method = "POST"; //SOAP1.2使用Post方法
            Http.ContentType = "application/soap+xml; charset=utf-8";
            Http.Credentials = CredentialCache.DefaultCredentials;
            Http.Timeout = 10000;
            //把SOAP请求Copy到HTTP请求中
            byte[] bytes = HashtableToSoap12(Pars, XmlNs, MethodName);
            Http.ContentLength = bytes.Length;
            Stream newStream = Http.GetRequestStream();
            newStream.Write(bytes, 0, bytes.Length);
            newStream.Close();
            //得到SOAP请求结果
            WebResponse ws = Http.GetResponse();
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            StreamReader read = new StreamReader(ws.GetResponseStream(), Encoding.UTF8);
            string str = read.ReadToEnd();
            read.Close();
            if (flag)
            {
                if (!string.IsNullOrWhiteSpace(str))
                    result = str.Substring(0, str.IndexOf('<'));

                return result.Trim();
            }
            else
            {
                doc.LoadXml(str.Trim());

                XmlNamespaceManager ns = new XmlNamespaceManager(doc.NameTable);
                ns.AddNamespace("soap12", "http://www.w3.org/2003/05/soap-envelope");
                result = doc.SelectSingleNode("//soap12:Body/*/*", ns).InnerXml; //获取你想要的结果
                return result;
            }

        }

        private static byte[] HashtableToSoap12(Hashtable ht, string XmlNs, string MethodName)
        {
            XmlDocument soapEnvelopeXml = new XmlDocument();
            soapEnvelopeXml.LoadXml(@"<soap12:Envelope xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" xmlns:xsd=""http://www.w3.org/2001/XMLSchema"" xmlns:soap12=""http://www.w3.org/2003/05/soap-envelope""></soap12:Envelope>".Trim());
            XmlDeclaration xmldecl = soapEnvelopeXml.CreateXmlDeclaration("1.0", "utf-8", null);
            soapEnvelopeXml.InsertBefore(xmldecl, soapEnvelopeXml.DocumentElement);

            XmlElement soapBody = soapEnvelopeXml.CreateElement("soap12", "Body", "http://www.w3.org/2003/05/soap-envelope");
            XmlElement soapExecute = soapEnvelopeXml.CreateElement(MethodName);
            soapExecute.SetAttribute("xmlns", XmlNs);
            foreach (string k in ht.Keys)
            {
                XmlElement oXmlNode = soapEnvelopeXml.CreateElement(k);
                oXmlNode.InnerXml = ObjectToSoapXml(ht[k]);
                soapExecute.AppendChild(oXmlNode);
            }

            soapBody.AppendChild(soapExecute);
            soapEnvelopeXml.DocumentElement.AppendChild(soapBody);

            return Encoding.UTF8.GetBytes(soapEnvelopeXml.OuterXml);
        }

        private static string ObjectToSoapXml(object o)
        {
            XmlSerializer mySerializer = new XmlSerializer(o.GetType());
            MemoryStream ms = new MemoryStream();
            mySerializer.Serialize(ms, o);
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(Encoding.UTF8.GetString(ms.ToArray()).Trim());
            if (doc.DocumentElement != null)
            {
                return doc.DocumentElement.InnerXml;
            }
            else
            {
                return o.ToString();
            }
        }
    }
}
