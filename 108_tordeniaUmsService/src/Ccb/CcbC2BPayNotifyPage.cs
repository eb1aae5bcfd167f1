/*
 * Base page for the bank's C2B payment-result notification. Page_Load gathers form fields, then
 * query-string values, then the child elements of any XML body. It checks an RSA signature over a
 * fixed field order, decrypts the optional user fields and hands off to the subclass's DoNotice.
 * The reply is the literal "true" only when the signature checks and DoNotice returns true; every
 * other outcome writes "false". Each stage logs its own exceptions instead of throwing, so a
 * failure in one stage still ends in a reply. Subclasses supply the key for each POSID through
 * GetKey.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using tordenia.Util;
using System.Collections;
using System.Xml;

namespace tordenia.UmsService.Ccb
{
    public abstract class CcbC2BPayNotifyPage : Page
    {
        /// <summary>
        /// Request fields keyed by name, rebuilt on every load. A later write for the same name
        /// replaces the earlier value.
        /// </summary>
        protected Hashtable _parameters;
        /// <summary>
        /// Direct children of the XML body's root element. Only the first occurrence of each
        /// element name is kept.
        /// </summary>
        private Hashtable _xmlMap;

        protected virtual string Charset
        {
            get { return "ISO-8859-1"; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            _parameters = new Hashtable();
            _xmlMap = new Hashtable();

            //parse get response url parameters
            if (Context.Request.HttpMethod == "POST")
            {
                // Form fields are stored first, so a query-string value with the same name
                // overwrites them through SetParameter.
                foreach (string key in Context.Request.Form)
                {
                    SetParameter(key, Context.Request.Form[key]);
                }
            }
            foreach (string key in Context.Request.QueryString)
            {
                SetParameter(key, Context.Request.QueryString[key]);
            }

            // An XML parse failure is only logged; form and query values still go on to the
            // signature check.
            if (Context.Request.InputStream.Length > 0)
            {
                //读取返回的XML文档
                try
                {
                    XmlDocument xmlDoc = new XmlDocument();
                    // With no resolver, loading does not fetch external DTDs or entities named in
                    // the posted XML.
                    xmlDoc.XmlResolver = null;
                    xmlDoc.Load(Context.Request.InputStream);
                    GetXmlParameters(xmlDoc);
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Warn("在中国建设银行C扫B（主扫）支付结果通知解析XML时出现错误。", ex);
                }
            }
            bool valid = false;
            string ret = "false";
            try
            {
                valid = ValidateSign();
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Warn("在中国建设银行C扫B（主扫）支付结果通知验证签名时出现错误。", ex);
            }
            if (valid)
            {

                // A decode failure is only logged and DoNotice still runs; the USRINFO.* and
                // USRMSG.* entries not yet set are then simply absent.
                try
                {
                    ParseUsrInfo();
                    ParseUsrMsg();
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Warn("在中国建设银行C扫B（主扫）支付结果通知解析用户信息时出现错误。", ex);
                }
                // A ThreadAbortException from DoNotice is caught without logging, while other
                // errors are logged at error level. In both cases ret stays "false".
                try
                {
                    if (DoNotice())
                    {
                        ret = "true";
                    }
                }
                catch (System.Threading.ThreadAbortException)
                { }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error("在中国建设银行C扫B（主扫）支付结果通知处理时出现错误。", ex);
                }
            }
            Context.Response.Write(ret);
        }

        protected virtual string GetParameter(string name)
        {
            return _parameters[name] as string;
        }

        protected virtual string GetXmlParameter(string name)
        {
            return _xmlMap[name] as string;
        }

        /// <summary>
        /// Null or empty names are ignored. An existing entry is removed first because
        /// Hashtable.Add throws on a duplicate key.
        /// </summary>
        protected virtual void SetParameter(string name, string value)
        {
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
            // The seven leading fields always appear, with an empty value when missing, because
            // string.Format prints null as empty. For example, with no optional fields the text
            // ends "...&REMARK2=&SUCCESS=Y". The order must match the text the sender signed.
            StringBuilder sb =
                new StringBuilder(string.Format("POSID={0}&BRANCHID={1}&ORDERID={2}&PAYMENT={3}&CURCODE={4}&REMARK1={5}&REMARK2={6}"
                                   , GetParameter("POSID"), GetParameter("BRANCHID"), GetParameter("ORDERID"), GetParameter("PAYMENT"), GetParameter("CURCODE"), GetParameter("REMARK1"), GetParameter("REMARK2")));
            // An optional field is appended only when the request carries its key, even if the
            // value is empty. An absent field leaves no key at all.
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

            // The same POSID-selected key is later used by both decoders.
            string pubKey = GetKey(GetParameter("POSID"));
            string signText = sb.ToString();

            Logger.GetRoot().Info(String.Format("在中国建设银行C扫B（主扫）支付结果通知中获取待签名文本：{0}", signText));

            bool ret = CcbTradeUtil.ValidateRsaSign(pubKey, signText, GetParameter("SIGN"));

            Logger.GetRoot().Info(String.Format("在中国建设银行C扫B（主扫）支付结果通知中签名是否正确：{0}", ret));

            return ret;
        }

        private void GetXmlParameters(XmlDocument xmlDoc)
        {
            // Only direct children of a root element named "xml" are read, each stored as element
            // name to InnerText.
            XmlNode xn = xmlDoc.SelectSingleNode("xml");
            if (xn != null)
            {
                Logger.GetRoot().Debug("获取应答中xml节点：\r\n" + xn.OuterXml);
                //取出xml中根节点下的节点集
                XmlNodeList xnl = xn.ChildNodes;
                foreach (XmlNode xnf in xnl)
                {
                    if (_xmlMap[xnf.Name] == null)
                    {
                        _xmlMap.Add(xnf.Name, xnf.InnerText);
                    }
                }
            }
        }

        /// <summary>
        /// USRINFO is split on '|' before decoding. Each piece is decoded separately: the first
        /// becomes USRINFO.AuthenticationNo, the second (if any) USRINFO.Mobile, and further pieces
        /// are ignored.
        /// </summary>
        private void ParseUsrInfo()
        {
            string usrInfo = GetParameter("USRINFO");
            if (string.IsNullOrEmpty(usrInfo))
            {
                return;
            }
            string pubKey = GetKey(GetParameter("POSID"));
            string[] usrInfos = usrInfo.Split('|');
            SetParameter("USRINFO.AuthenticationNo", CcbTradeUtil.DesDecode(pubKey, usrInfos[0]));
            if (usrInfos.Length > 1)
            {
                SetParameter("USRINFO.Mobile", CcbTradeUtil.DesDecode(pubKey, usrInfos[1]));
            }
        }

        /// <summary>
        /// USRMSG is decoded whole and then split on '|', the reverse order of ParseUsrInfo. The
        /// first piece is USRMSG.UserName and the second (if any) USRMSG.Account.
        /// </summary>
        private void ParseUsrMsg()
        {
            string usrMsg = GetParameter("USRMSG");
            if (string.IsNullOrEmpty(usrMsg))
            {
                return;
            }
            string pubKey = GetKey(GetParameter("POSID"));
            string[] usrMsgs = CcbTradeUtil.DesDecode(pubKey, usrMsg).Split('|');
            SetParameter("USRMSG.UserName", usrMsgs[0]);
            if (usrMsgs.Length > 1)
            {
                SetParameter("USRMSG.Account", usrMsgs[1]);
            }
        }

        /// <summary>
        /// Returns the key for a POSID; the signature check and both decoders depend on it.
        /// </summary>
        protected abstract string GetKey(string posId);

        /// <summary>
        /// Handles a notification whose signature is valid. Returning true is the only way the page
        /// writes "true".
        /// </summary>
        protected abstract bool DoNotice();
    }
}
