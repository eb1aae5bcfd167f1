/*
 * Calls a visitor-appointment SOAP 1.2 web service at TalnozaConfig.Url: FkResult sends a name,
 * and FkToBpm sends a JSON-serialized request to start an approval. Each method builds its
 * parameters as a Hashtable, logs the target and data, calls SoapV1_2WebService and deserializes a
 * non-blank JSON reply into its response type. Any exception inside the call, including an empty
 * reply, becomes a failure response carrying the exception message. HashtableToSoap12 builds a
 * SOAP 1.2 envelope from such a Hashtable.
 */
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
    public partial class TalnozaBusiness : TalnozaService
    {
        /// <summary>
        /// 获取访客组织人员信息
        /// </summary>
        public FkResultResponse FkResult(FkResultRequest request)
        {
            FkResultResponse response = null;
            string strResult = "";
            Hashtable hashtable = new Hashtable();
            // Read before the try, so a null request throws instead of returning a failure
            // response.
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
                    // Thrown only to reach the catch below, which turns a blank reply into a
                    // failure response.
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
            // Used only in the log line; the call itself goes to TalnozaConfig.Url with the method
            // name.
            string cmdUrl = TalnozaConfig.Url + "?op=FK_TO_BPM";
            // Serialized outside the try, so a serialization error reaches the caller; the whole
            // request travels as the single jsonStr parameter.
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

        private static byte[] HashtableToSoap12(Hashtable ht, string XmlNs, string MethodName)
        {
            XmlDocument soapEnvelopeXml = new XmlDocument();
            soapEnvelopeXml.LoadXml(@"<soap12:Envelope xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" xmlns:xsd=""http://www.w3.org/2001/XMLSchema"" xmlns:soap12=""http://www.w3.org/2003/05/soap-envelope""></soap12:Envelope>".Trim());
            XmlDeclaration xmldecl = soapEnvelopeXml.CreateXmlDeclaration("1.0", "utf-8", null);
            soapEnvelopeXml.InsertBefore(xmldecl, soapEnvelopeXml.DocumentElement);

            XmlElement soapBody = soapEnvelopeXml.CreateElement("soap12", "Body", "http://www.w3.org/2003/05/soap-envelope");
            XmlElement soapExecute = soapEnvelopeXml.CreateElement(MethodName);
            // Written as a plain xmlns attribute, so in the output text the method element and its
            // parameter children sit in XmlNs; for FName sent to GetFkResult, the body holds a
            // GetFkResult element in that namespace with one FName child.
            soapExecute.SetAttribute("xmlns", XmlNs);
            // Keys are cast to string, so a non-string key throws InvalidCastException; Hashtable
            // order is unspecified, so the order of parameter elements is not fixed.
            foreach (string k in ht.Keys)
            {
                XmlElement oXmlNode = soapEnvelopeXml.CreateElement(k);
                // Set as InnerXml, so ObjectToSoapXml must return well-formed XML content for the
                // value.
                oXmlNode.InnerXml = ObjectToSoapXml(ht[k]);
                soapExecute.AppendChild(oXmlNode);
            }

            soapBody.AppendChild(soapExecute);
            soapEnvelopeXml.DocumentElement.AppendChild(soapBody);

            return Encoding.UTF8.GetBytes(soapEnvelopeXml.OuterXml);
        }
    }
}
