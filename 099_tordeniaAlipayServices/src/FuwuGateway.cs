/*
 * An ASP.NET page acting as the life-account gateway: Page_Load reads the service parameter and
 * either answers the gateway check or handles a signed message notification. GetRequestString
 * supplies request values, taking form fields over the query string, and BizContent caches
 * biz_content in _bizContent. A notification is checked with AlipaySignature.RSACheckV2, using the
 * public key that matches SignType, before its XML biz_content is read through GetXmlNode. Follow
 * and unfollow events then update the subscriber record through the CATone user web service. The
 * gateway check reply is a signed GBK XML document written by VerifygwResponse, which ends the
 * response.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Xml;

using Aop.Api.Util;

using tordenia.AlipayServices.Msg;
using tordenia.AlipayServices.User;
using tordenia.CATone.WSModel;
using tordenia.CATone.WSProxy;
using tordenia.Util;

namespace tordenia.AlipayServices
{
    /// <summary>
    /// 支付宝生活号网关
    /// 查看集成文档：https://doc.open.alipay.com/docs/doc.htm?treeId=193&articleId=106816&docType=1
    /// </summary>
    public class FuwuGateway : Page
    {
        /// <summary>
        /// 获取业务请求数据的具体业务对象的JSON格式数据，与API对现
        /// </summary>
        public  string BizContent
        {
            // Caches the first non-empty biz_content. While the value is null or empty it is read
            // again on every access, so a request without biz_content gives null each time.
            get
            {
                if(string.IsNullOrEmpty(_bizContent))
                {
                    _bizContent = GetRequestString("biz_content");
                }
                return _bizContent;
            }
        }

        /// <summary>
        /// 签名类型RSA/RSA2
        /// </summary>
        protected string SignType
        {
            get
            {
                // A missing or empty setting selects RSA2. Any other configured text is passed
                // unchanged to signing and verification.
                string signType = Config.Get("alipay.fuwu.GatewaySignType");
                if (string.IsNullOrEmpty(signType))
                    signType = "RSA2";
                return signType;
            }
        }

        /// <summary>
        /// 支付宝公钥
        /// </summary>
        protected string AlipayPublicKey
        {
            get
            {
                // Only the exact text RSA2 picks the key2 setting; every other sign type reads the
                // other key setting.
                string key = SignType == "RSA2" ? Config.Get("alipay.public.key2") : Config.Get("alipay.public.key");
                // If the chosen setting is empty, the built-in key string below is used.
                if (string.IsNullOrEmpty(key))
                    key = "MIIBIjANBgkqhkiG9w0BAQEFAAOCAQ8AMIIBCgKCAQEAniMEaVjBWjW1swWEt0l1mCIqiRhRdOcJklEI91bCyWpI26IoBPBObocDXpp/dfLtcI3j1ML2NxdH3/tLpaRzaouVqb3X9Y+siQmCFFCsGClsO7/ZVO7Nt+Kyqa9ebMvry6A/qrQGpuW+KOaPGXy3PXfeZqNOUUpNcFw46oCG14BbYH0Csr4SIf6K9ybTUpRBISVonwGeldOQTSBxNUlT2ZZz6zp1Q5gd7QbSu6gWZaOjaB0u0Mc55kCbEIZC/s81k+43IdbMq4kMVtIMYskqKP6knQlqA9YWff6XLbpVDIAlu6AaBEq6ByB4HwUqjPMKUDXi/5Kisy3u9YoMpoZl7QIDAQAB";
                return key;
            }
        }

        /// <summary>
        /// 接收消息
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                //输出请求参数明细
                string serviceValue = GetRequestString("service");
                // Writes every query and form parameter, joined as key=value pairs, to the gateway
                // log file before any check, so requests that later fail verification are still
                // recorded.
                Log(GetUrlParam(GetRequstParam()));

                Logger.GetRoot().Debug("Service: " + serviceValue);

                //网关验证
                if ("alipay.service.check".Equals(serviceValue))
                {
                    // VerifyGateway ends the response itself, so nothing after it runs for this
                    // service.
                    VerifyGateway();
                }
                //【消息通知】
                else if ("alipay.mobile.public.message.notify".Equals(serviceValue))
                {
                    // The signature covers only the five fields built by GetAlipayRequstParams. A
                    // failed check returns without writing any reply.
                    if (!VerifySignAlipayRequest(GetAlipayRequstParams()))
                    {
                        Logger.GetRoot().Info("【支付宝】消息通知验签未通过，不予处理");
                        return;
                    }

                    // Each lookup parses BizContent again. A missing tag gives null, and malformed
                    // XML throws into the general catch below.
                    string EventType = GetXmlNode(BizContent, "EventType");
                    string FromUserId = GetXmlNode(BizContent, "FromUserId");
                    string FromAlipayUserId = GetXmlNode(BizContent, "FromAlipayUserId");
                    string UserInfo = GetXmlNode(BizContent, "UserInfo");
                    string ActionParam = GetXmlNode(BizContent, "ActionParam");
                    string AgreementId = GetXmlNode(BizContent, "AgreementId");
                    string AccountNo = GetXmlNode(BizContent, "AccountNo");
                    string AppID = GetXmlNode(BizContent, "AppId");
                    string CreateTime = GetXmlNode(BizContent, "CreateTime");
                    string MsgType = GetXmlNode(BizContent, "MsgType");
                    //【关注】
                    if ("follow".Equals(EventType))
                    {
                        // An empty CreateTime becomes 0. Non-numeric text makes long.Parse throw,
                        // which the general catch logs, so no reply is written.
                        AlipayMsgBase msg = new AlipaySubscribeEvent(AppID, FromUserId, FromAlipayUserId, UserInfo, ActionParam, AgreementId, AccountNo, string.IsNullOrEmpty(CreateTime) ? 0 : long.Parse(CreateTime));
                        string responseMsgStr = msg.GetResponseMsg().ToString();
                        SaveSubscriber(FromAlipayUserId);
                        Response.Output.WriteLine(AlipayMsgUtil.CustomSend(responseMsgStr));
                    }
                    //【取消关注】
                    else if ("unfollow".Equals(EventType))
                    {
                        // Only an existing user is updated, and no reply body is written for
                        // unfollow.
                        SaveUnsubscriber(FromAlipayUserId);
                    }
                    //【点击菜单拉取消息、进入应用按键点击事件】（排除click、enter事件）
                    else if ("click".Equals(EventType) || "enter".Equals(EventType))
                    {
                    }
                }
            }
            catch (System.Threading.ThreadAbortException ex)
            {

            }
            catch (Exception ex)
            {
                // Any other failure, such as XML or number parsing, is logged here and nothing
                // more is written. The ThreadAbortException raised when Response.End stops the
                // request is caught separately above, so it is not logged as an error.
                Logger.GetRoot().Error("【支付宝】车安通网关处理异常", ex);
            }
        }


        /// <summary>
        /// 获得支付宝网关请求参数
        /// </summary>
        /// <returns>参数名-值</returns>
        public Dictionary<string, string> GetAlipayRequstParams()
        {
            Dictionary<string, string> parameters = new Dictionary<string, string>();

            // The five keys are fixed. A value found in neither the form nor the query string is
            // stored as null.
            parameters.Add("service", GetRequestString("service"));
            parameters.Add("sign_type", GetRequestString("sign_type"));
            parameters.Add("charset", GetRequestString("charset"));
            parameters.Add("biz_content", BizContent);
            parameters.Add("sign", GetRequestString("sign"));

            return parameters;
        }

        /// <summary>
        /// 验证支付宝网关请求的签名
        /// </summary>
        /// <returns>验签是否通过</returns>
        public bool VerifySignAlipayRequest(Dictionary<string, string> param)
        {
            //验证签名内容
            bool signVerified = AlipaySignature.RSACheckV2(param, AlipayPublicKey, AlipayConfig.Charset, SignType, false);
            // The key and algorithm both follow SignType, so RSA2 verifies against the key2
            // setting and any other type against the key setting.
            return signVerified;
        }


        //校验响应通知
        public void VerifyGateway()
        {
            // The same five parameters used for notifications are checked here.
            Dictionary<string, string> param = GetAlipayRequstParams();

            string bizContent = param["biz_content"];
            //验签失败
            if (!VerifySignAlipayRequest(param))
            {
                // On a failed check the failure reply is written, and VerifygwResponse ends the
                // request, so the EventType test below is not reached.
                VerifygwResponse(false, AlipayConfig.GetMerchantPublicKeyStr());
            }

            // Only a verifygw event gets a success reply. A verified request with any other
            // EventType leaves the response empty.
            string EventType = GetXmlNode(bizContent, "EventType");
            //闪验服务指令
            if ("verifygw".Equals(EventType))
            {
                VerifygwResponse(true, AlipayConfig.GetMerchantPublicKeyStr());
            }
        }


        public string GetRequestString(string key)
        {
            // Form values win over query string values, and an empty string counts as absent. A
            // key that is empty or missing in both places returns null rather than empty text.
            string result = null;
            //先判断表单里有没有该参数
            if ((Request.Form.Get(key) != null) && (Request.Form.Get(key).ToString() != ""))
            {
                result = Request.Form.Get(key).ToString();

            }
            //如果还未空，则url参数中有没有
            else if ((Request.QueryString[key] != null) && (Request.QueryString[key].ToString() != ""))
            {
                result = Request.QueryString[key].ToString();
            }

            return result;
        }


        public string GetUrlParam(Dictionary<string, string> param)
        {
            string params_str = "";

            if (param != null)
            {
                // Entries are joined in dictionary order; for example, {service=a, charset=b}
                // gives service=a&charset=b.
                foreach (string key in param.Keys)
                {
                    params_str += key + "=" + param[key] + "&";
                }
                // Strips the trailing &. A null or empty dictionary gives an empty string.
                if (params_str.Length > 0)
                    params_str = params_str.Substring(0, params_str.LastIndexOf('&'));
            }
            return params_str;
        }


        public string GetXmlNode(string xml, string node)
        {
            //解析原始XML
            XmlDocument doc = new XmlDocument();
            // With no resolver, the parser does not fetch external DTDs or entities referenced in
            // the incoming XML.
            doc.XmlResolver = null;
            doc.LoadXml(xml);
            // The // prefix matches an element of that name at any depth. If the name appears more
            // than once, the first in document order is used.
            XmlNode xmlNode = doc.SelectSingleNode("//" + node);
            // A missing element yields null, while a present but empty element yields empty text.
            string result = xmlNode == null ? null : xmlNode.InnerText;
            return result;
        }

        /// <summary>
        /// 生成网关验证的应答报文
        /// </summary>
        /// <param name="verifySignResult">验签结果</param>
        /// <param name="merchantPubKey">验签通过时返回商户公钥(网关密钥) 验签未通过时返回"SIGN_ERROR"</param>
        public String VerifygwResponse(bool verifySignResult, String merchantPubKey)
        {
            //设置应答报文头部
            Response.ContentType = "text/xml";
            // The GBK content encoding matches the GBK XML declaration written below.
            Response.ContentEncoding = System.Text.Encoding.GetEncoding("GBK");
            // Drops any output already buffered, so the reply holds only this XML.
            Response.Clear();

            //创建XmlDocument对象
            XmlDocument xmlDoc = new XmlDocument();
            XmlDeclaration xmldecl = xmlDoc.CreateXmlDeclaration("1.0", "GBK", null);
            xmlDoc.AppendChild(xmldecl);

            //生成xml文件的节点
            XmlElement root = xmlDoc.CreateElement("alipay");
            xmlDoc.AppendChild(root);
            // Returns the root element just appended, the same element as root.
            XmlNode nodealipay = xmlDoc.SelectSingleNode("alipay");

            //生成子节点的数据
            XmlElement response = xmlDoc.CreateElement("response");

            XmlElement success = xmlDoc.CreateElement("success");
            // success is true or false. On failure an error_code of VERIFY_FAILED follows it, and
            // biz_content carries merchantPubKey in both cases.
            if (verifySignResult)
            {
                success.InnerText = "true";
                response.AppendChild(success);
            }
            else
            {
                success.InnerText = "false";
                response.AppendChild(success);

                XmlElement error_code = xmlDoc.CreateElement("error_code");
                error_code.InnerText = "VERIFY_FAILED";
                response.AppendChild(error_code);
            }

            XmlElement bizContent = xmlDoc.CreateElement("biz_content");
            bizContent.InnerText = merchantPubKey;
            response.AppendChild(bizContent);

            // The response element must be complete before signing below, because the signature
            // covers only its InnerXml: the success, optional error_code and biz_content elements,
            // without the enclosing response tag. The private key is chosen by SignType, as the
            // public key is.
            nodealipay.AppendChild(response);

            //对需要签名的字段拼接后------生成签名内容
            string sign = AlipaySignature.RSASign(response.InnerXml, SignType == "RSA2" ? AlipayConfig.MerchantPrivateKey2 : AlipayConfig.MerchantPrivateKey, AlipayConfig.Charset, SignType);

            // sign and sign_type sit beside response under alipay, so they fall outside the signed
            // text.
            XmlElement st = xmlDoc.CreateElement("sign");
            st.InnerText = sign;
            nodealipay.AppendChild(st);

            XmlElement signType = xmlDoc.CreateElement("sign_type");
            signType.InnerText = SignType;
            nodealipay.AppendChild(signType);

            Response.Output.Write(xmlDoc.InnerXml);
            Logger.GetRoot().Debug(xmlDoc.InnerXml);
            // Response.End stops the request. In the classic pipeline it raises
            // ThreadAbortException, which Page_Load catches, so callers do not continue and the
            // null return is normally not reached.
            Response.End();

            return null;
        }

        public Dictionary<string, string> GetRequstParam()
        {
            // Query string entries are read first and form entries second, so a key present in
            // both ends up with the form value. Null keys are skipped.
            Dictionary<string, string> param = new Dictionary<string, string>();
            //GET接收
            if (Request.QueryString != null)
            {
                foreach (string key in Request.QueryString.AllKeys)
                {
                    if (key != null)
                        param[key] = Request.QueryString[key];
                }
            }
            //POST接收
            if (Request.Form != null)
            {
                foreach (string key in Request.Form.AllKeys)
                {
                    if (key != null)
                        param[key] = Request.Form[key];
                }
            }
            return param;
        }

        public void Log(string log)
        {
            try
            {
                // The log file sits in the log folder under the application root. Any failure,
                // such as a missing folder, is swallowed, so logging cannot stop the gateway.
                string fileLocation = Convert.ToString(System.Web.HttpRuntime.AppDomainAppPath) + "log/AlipayGateway_log.txt";
                StreamWriter mywritter = File.AppendText(fileLocation);
                mywritter.WriteLine(log);
                mywritter.Close();
            }
            catch (Exception ex)
            {
            }
        }

        private void SaveSubscriber(string alipayUserId)
        {
            try
            {
                // A service client is obtained from ObjectFactory on each call, and the lookup is
                // by the user's Alipay id.
                CAToneUserWebService webServ = tordenia.Util.ObjectFactory.GetWebService<CAToneUserWebService>();

                var resUser = webServ.GetUserByAliUserId(alipayUserId);

                // An existing user only has the subscribed flag set. Otherwise a new anonymous
                // user is added with the Alipay id and the flag already true.
                if (resUser != null && resUser.Data != null)
                    webServ.UpdateAlipayIsSubscribed(((UserModel)resUser.Data).UserID, true);
                else
                {
                    var user=AlipayUserUtil.NewAnonymousUser();
                    user.AliUserID = alipayUserId;
                    user.AlipayIsSubscribed = true;
                    webServ.AddUser(user);
                }
                   
                Logger.GetRoot().Info($"保存了生活号关注者【{alipayUserId}】的信息");
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so Page_Load still writes the follow reply
                // after a failed save.
                Logger.GetRoot().Error("保存生活号关注者信息时出现错误", ex);
            }
        }

        private void SaveUnsubscriber(string alipayUserId)
        {
            try
            {
                CAToneUserWebService webServ = tordenia.Util.ObjectFactory.GetWebService<CAToneUserWebService>();

                var resUser = webServ.GetUserByAliUserId(alipayUserId);

                // Unlike SaveSubscriber, an unknown user is not created, though the info line is
                // still logged.
                if (resUser != null && resUser.Data != null)
                    webServ.UpdateAlipayIsSubscribed(((UserModel)resUser.Data).UserID, false);

                Logger.GetRoot().Info($"更新了取消生活号关注者【{alipayUserId}】的信息");
            }
            catch (Exception ex)
            {
                // As in SaveSubscriber, failures are logged only and never reach Page_Load.
                Logger.GetRoot().Error("更新取消生活号关注者信息时出现错误", ex);
            }
        }
        /// <summary>
        /// Backing cache for BizContent, living as long as this page instance, which serves one
        /// request.
        /// </summary>
        string _bizContent = null;
    }
}
