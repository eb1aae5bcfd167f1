/*
 * Base page for a CCB C2B payment result notification. On load it collects the request fields,
 * checks an RSA signature over them, decodes the user fields and hands the notice to a subclass,
 * then writes "true" or "false" to the response. Form fields (POST only) and then query-string
 * fields go into _parameters, with later values replacing earlier ones. An XML body goes into a
 * separate _xmlMap. Subclasses supply the key for each POSID and the business handling in
 * DoNotice, and they read values through GetParameter and GetXmlParameter, which are filled before
 * DoNotice runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Xml;

namespace tordenia.UmsService.Ccb
{
    /// <summary>
    /// 建行C扫B（主扫）支付结果通知页面父类
    /// </summary>
    public abstract class CcbC2BPayNotifyPage : System.Web.UI.Page
    {
        /// <summary>
        /// Request fields by name, rebuilt on every load. After the signature passes it also
        /// receives the decoded USRINFO.* and USRMSG.* entries.
        /// </summary>
        protected Hashtable _parameters;

        /// <summary>
        /// Child elements of the XML body's root "xml" element. They are kept apart from
        /// _parameters, so they take no part in the signature text.
        /// </summary>
        private Hashtable _xmlMap;

        /// <summary>
        /// Returns the key for the given POSID. The same key is used both for the RSA check and for
        /// DES decoding of USRINFO and USRMSG.
        /// </summary>
        protected abstract string GetKey(string posId);

        /// <summary>
        /// Subclass handling of a notice whose signature passed. Only a true result makes the page
        /// answer "true".
        /// </summary>
        protected abstract bool DoNotice();

        protected virtual string Charset { get { return "ISO-8859-1"; } }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Both maps are created anew here, so nothing carries over between requests, and
            // GetParameter and GetXmlParameter need Page_Load to have run first.
            _parameters = new Hashtable();
            _xmlMap = new Hashtable();
            if (this.Context.Request.HttpMethod == "POST")
            {
                foreach (object key in this.Context.Request.Form)
                {
                    string skey = (string)key;
                    SetParameter(skey, this.Context.Request.Form[skey]);
                }
            }//POST
            // Query-string values are read after form values, and SetParameter replaces an
            // existing entry, so a name sent in both places keeps the query-string value.
            foreach (object key in this.Context.Request.QueryString)
            {
                string skey = (string)key;
                SetParameter(skey, this.Context.Request.QueryString[skey]);
            }//GET

            // A body that is not XML, such as form data, throws XmlException, which is only logged
            // at Debug and leaves _xmlMap empty. Other exception types are not caught here.
            if (this.Context.Request.InputStream.Length > 0)
            {
                XmlDocument xmlDoc = new XmlDocument();
                // With no resolver, external entities and DTDs referenced by the body are not
                // fetched.
                xmlDoc.XmlResolver = null;
                try
                {
                    xmlDoc.Load(this.Context.Request.InputStream);
                    GetXmlParameters(xmlDoc);
                }
                catch (XmlException ex)
                {
                    Util.Logger.GetRoot().Debug("在中国建设银行C扫B（主扫）支付结果通知中请求内容不是XML。", ex);
                }
            }

            // result starts as "false" and becomes "true" only when the signature passes and
            // DoNotice returns true. Any exception caught along the way leaves it "false".
            bool valid = false;
            string result = "false";
            //取得支付结果成功，验证签名，如果成功：
            try
            {
                // A throw from GetKey or from the RSA check is treated the same as a bad
                // signature.
                valid = ValidateSign();
            }
            catch (Exception ex)
            {
                Util.Logger.GetRoot().Warn("在中国建设银行C扫B（主扫）支付结果通知验证签名时出现错误。", ex);
            }
            if (valid)
            {
                try
                {
                    // Decoding runs only after the signature passes. If ParseUsrInfo throws,
                    // ParseUsrMsg is skipped and the decoded entries may be missing, but DoNotice
                    // still runs.
                    ParseUsrInfo();
                    ParseUsrMsg();
                }
                catch (Exception ex)
                {
                    Util.Logger.GetRoot().Warn("在中国建设银行C扫B（主扫）支付结果通知解析用户信息时出现错误。", ex);
                }

                try
                {
                    if (DoNotice())
                    {
                        result = "true";//（通知商户支付成功并把通知处理结果返回给建行，以便建行从主动查询模式转换为查询请求方主动通知模式），
                    }
                }
                catch (System.Threading.ThreadAbortException) { }
                catch (Exception ex)
                {
                    Util.Logger.GetRoot().Error("在中国建设银行C扫B（主扫）支付结果通知处理时出现错误。", ex);
                }
            }
            this.Context.Response.Write(result);
        }

        protected virtual string GetParameter(string name)
        {
            // Gives null for a name that is missing or whose value is not a string.
            return _parameters[name] as string;
        }

        protected virtual string GetXmlParameter(string name)
        {
            return _xmlMap[name] as string;
        }

        protected virtual void SetParameter(string name, string value)
        {
            // Null or empty names are dropped. An existing name is removed first because
            // Hashtable.Add throws on a duplicate key, which makes this a replace.
            if (!string.IsNullOrEmpty(name))
            {
                if (_parameters.Contains(name))
                {
                    _parameters.Remove(name);
                }
                _parameters.Add(name, value);
            }
        }

        protected virtual bool ValidateSign()
        {
            // Builds the signed text in a fixed order. The first seven fields and SUCCESS are
            // always written, with a null value formatting as empty; each other field appears only
            // when present. E.g. POSID=1, BRANCHID=2, ORDERID=3, PAYMENT=0.01, CURCODE=01, no
            // remarks and SUCCESS=Y give
            // "POSID=1&BRANCHID=2&ORDERID=3&PAYMENT=0.01&CURCODE=01&REMARK1=&REMARK2=&SUCCESS=Y".
            // Any change to this order or to these presence rules changes the text the signature
            // is checked against.
            StringBuilder sb = new StringBuilder(string.Format("POSID={0}&BRANCHID={1}&ORDERID={2}&PAYMENT={3}&CURCODE={4}&REMARK1={5}&REMARK2={6}",
                GetParameter("POSID"), GetParameter("BRANCHID"), GetParameter("ORDERID"), GetParameter("PAYMENT"), GetParameter("CURCODE"), GetParameter("REMARK1"), GetParameter("REMARK2"))
                );
            if (GetParameter("ACC_TYPE") != null)
            {
                sb.AppendFormat("&ACC_TYPE={0}", GetParameter("ACC_TYPE"));
            }
            sb.AppendFormat("&SUCCESS={0}", GetParameter("SUCCESS"));
            if (GetParameter("TYPE") != null)
            {
                sb.AppendFormat("&TYPE={0}", GetParameter("TYPE"));
            }
            if (GetParameter("REFERER") != null)
            {
                sb.AppendFormat("&REFERER={0}", GetParameter("REFERER"));
            }
            if (GetParameter("CLIENTIP") != null)
            {
                sb.AppendFormat("&CLIENTIP={0}", GetParameter("CLIENTIP"));
            }
            if (GetParameter("ACCDATE") != null)
            {
                sb.AppendFormat("&ACCDATE={0}", GetParameter("ACCDATE"));
            }
            if (GetParameter("USRMSG") != null)
            {
                sb.AppendFormat("&USRMSG={0}", GetParameter("USRMSG"));
            }
            if (GetParameter("USRINFO") != null)
            {
                sb.AppendFormat("&USRINFO={0}", GetParameter("USRINFO"));
            }
            if (GetParameter("PAYTYPE") != null)
            {
                sb.AppendFormat("&PAYTYPE={0}", GetParameter("PAYTYPE"));
            }

            string key = GetKey(GetParameter("POSID"));
            string signText = sb.ToString();
            Util.Logger.GetRoot().Info(string.Format("在中国建设银行C扫B（主扫）支付结果通知中获取待签名文本：{0}", signText));
            // The SIGN field is verified against this text using the key for the POSID.
            bool isValid = CcbTradeUtil.ValidateRsaSign(key, signText, GetParameter("SIGN"));
            Util.Logger.GetRoot().Info(string.Format("在中国建设银行C扫B（主扫）支付结果通知中签名是否正确：{0}", isValid));
            return isValid;
        }

        /// <summary>
        /// 得到XML中的参数
        /// </summary>
        private void GetXmlParameters(XmlDocument xmlDoc)
        {
            // Only direct children of a root element named exactly "xml" are read. A body with any
            // other root adds nothing.
            XmlNode xmlNode = xmlDoc.SelectSingleNode("xml");
            if (xmlNode != null)
            {
                Util.Logger.GetRoot().Debug("获取应答中xml节点：\r\n" + xmlNode.OuterXml);
                XmlNodeList xmlNodeList = xmlNode.ChildNodes;
                foreach (XmlNode xn in xmlNodeList)
                {
                    // For a repeated element name the first occurrence is kept and later ones are
                    // ignored.
                    if (_xmlMap[xn.Name] == null)
                        _xmlMap.Add(xn.Name, xn.InnerText);
                }
            }
        }

        /// <summary>
        /// 解析USRINFO域
        /// </summary>
        private void ParseUsrInfo()
        {
            string usrInfoStr = GetParameter("USRINFO");
            if (string.IsNullOrEmpty(usrInfoStr))
            {
                return;
            }
            string key = GetKey(GetParameter("POSID"));
            // Each '|' separated part is DES-decoded on its own. Part 0 becomes
            // USRINFO.AuthenticationNo and part 1, if present, USRINFO.Mobile; further parts are
            // ignored.
            string[] parts = usrInfoStr.Split(new char[] { '|' });
            SetParameter("USRINFO.AuthenticationNo", CcbTradeUtil.DesDecode(key, parts[0]));
            if (parts.Length > 1)
            {
                SetParameter("USRINFO.Mobile", CcbTradeUtil.DesDecode(key, parts[1]));
            }
        }

        /// <summary>
        /// 解析USRMSG域
        /// </summary>
        private void ParseUsrMsg()
        {
            string usrMsg = GetParameter("USRMSG");
            if (string.IsNullOrEmpty(usrMsg))
            {
                return;
            }
            string key = GetKey(GetParameter("POSID"));
            // Unlike USRINFO, the whole field is decoded first and the plain text is then split on
            // '|'. Part 0 is the user name and part 1, if present, the account.
            string[] parts = CcbTradeUtil.DesDecode(key, usrMsg).Split(new char[] { '|' });
            SetParameter("USRMSG.UserName", parts[0]);
            if (parts.Length > 1)
            {
                SetParameter("USRMSG.Account", parts[1]);
            }
        }
    }
}
