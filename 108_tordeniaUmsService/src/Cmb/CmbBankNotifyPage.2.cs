/*
 * Base page for China Merchants Bank payment notifications. On load it parses the JSON request
 * body into a CmbPayNotifyRequest, and it calls the subclass's DoRequest only when the status is
 * "1" and the recomputed signature matches. Subclasses supply the business handling and, through
 * GetCertPath, the key mixed into the signature. Every failure is logged rather than thrown, and
 * nothing in this class writes a response.
 */
using Newtonsoft.Json.Linq;
using tordenia.Util;
using System;
using System.Web;

namespace tordenia.UmsService.Cmb
{
    public abstract class CmbBankNotifyPage : System.Web.UI.Page
    {
        private PageParser _pageParser = null;

        private CmbPayNotifyRequest wx;

        /// <summary>
        /// Called only after the signature check passes; its return value is ignored.
        /// </summary>
        protected abstract bool DoRequest();

        /// <summary>
        /// Returns the key for an order number, which ValidateSign places in the signed string as
        /// open_key.
        /// </summary>
        protected abstract string GetCertPath(string orderNo);

        protected virtual string Charset
        {
            get
            {
                return "UTF-8";
            }
        }

        protected virtual CmbPayNotifyRequest CmbPayNotifyRequest { get => wx; set => wx = value; }

        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                ParseRequestInfo();
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("招商银行支付结果通知中把请求内容解析成对象时出现错误。", ex);
            }

            // A failed parse leaves the request unset, so no check or processing runs; statuses
            // other than "1" are skipped without any log entry.
            if (CmbPayNotifyRequest != null && CmbPayNotifyRequest.Status == "1")
            {
                try
                {
                    if (ValidateSign())
                    {
                        DoRequest();
                    }
                    else
                    {
                        Logger.GetRoot().Error("招商银行扫码支付通知签名验证失败。");
                    }
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error("招商银行扫码支付时通知请求时出现错误。", ex);
                }
            }
        }

        private void ParseRequestInfo()
        {
            _pageParser = new PageParser(this.Context, PageContentType.Json);
            _pageParser.Parse();

            JObject pmsg = _pageParser.JObjectParameters;
            if (pmsg == null)
            {
                throw new Exception("未找到请求数据");
            }
            // Round-trips the parsed JObject through compact JSON text to build the typed request.
            CmbPayNotifyRequest = Util.ObjectFactory.JsonDeserialize<CmbPayNotifyRequest>(pmsg.ToString(Newtonsoft.Json.Formatting.None));
        }

        protected virtual bool ValidateSign()
        {
            string key = GetCertPath(CmbPayNotifyRequest.OutNo);
            // Keys appear in a fixed alphabetical order and must stay spelled exactly as written,
            // since any change alters the hash; the key fills format slot 5 even though it comes
            // first.
            string unSignString = string.Format("open_key={5}&ord_no={0}&out_no={1}&rand_str={2}&staus={3}&timestamp={4}",
                                        new object[] { CmbPayNotifyRequest.OrdNo, CmbPayNotifyRequest.OutNo, CmbPayNotifyRequest.RandStr, CmbPayNotifyRequest.Status, CmbPayNotifyRequest.TimeStamp,  key });
            // The expected signature is the lower-cased CmbTradeUti.Md5 of the lower-cased
            // CmbTradeUti.Sha1 of that string.
            string sign = CmbTradeUti.Md5(CmbTradeUti.Sha1(unSignString).ToLower()).ToLower();

            // The comparison is ordinal and case-sensitive, so a Sign sent in upper case never
            // matches.
            bool ret = (sign == CmbPayNotifyRequest.Sign);
            return ret;
        }
    }
}
