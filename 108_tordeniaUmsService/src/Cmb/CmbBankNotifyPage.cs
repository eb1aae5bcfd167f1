/*
 * Base page for the bank's payment notification posted as JSON. Page_Load parses the body into
 * CmbPayNotifyRequest. Only when that succeeds and Status is "1" does it check the signature and
 * call the subclass's DoRequest. Every failure is logged and nothing is thrown, and this class
 * writes no response body itself. Subclasses supply the key mixed into the signed text through
 * GetCertPath, and the business handling through DoRequest.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using tordenia.Util;
using PageParser = tordenia.Util.PageParser;
using Newtonsoft.Json.Linq;

namespace tordenia.UmsService.Cmb
{
    public abstract class CmbBankNotifyPage : Page
    {
        protected virtual string Charset
        {
            get { return "UTF-8"; }
        }
        private CmbPayNotifyRequest cmbPayNotifyRequest;

        protected virtual CmbPayNotifyRequest CmbPayNotifyRequest
        {
            get { return cmbPayNotifyRequest; }
            set { cmbPayNotifyRequest = value; }
        }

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

            // A notification that failed to parse or has any other status is dropped without a
            // signature check.
            if (CmbPayNotifyRequest != null && CmbPayNotifyRequest.Status == "1")
            {
                bool valid = false;
                try
                {
                    valid = ValidateSign();
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Warn("招商银行扫码支付通知验证签名时出现错误。", ex);
                }
                if (valid)
                {
                    try
                    {
                        DoRequest();
                    }
                    catch (Exception ex)
                    {
                        Logger.GetRoot().Error("招商银行扫码支付时通知请求时出现错误。", ex);
                    }
                }
                else
                {
                    Logger.GetRoot().Warn("招商银行扫码支付通知签名验证未通过。");
                }
            }
        }

        private PageParser _pageParser = null;
        /// <summary>
        /// Throws when no JSON object is found, so CmbPayNotifyRequest stays null and Page_Load
        /// skips processing. The body is logged only after deserialization succeeds.
        /// </summary>
        private void ParseRequestInfo()
        {
            _pageParser = new PageParser(Context, PageContentType.Json);
            _pageParser.Parse();

            JObject jsonObj = _pageParser.JObjectParameters;
            if (jsonObj == null)
            {
                throw new Exception(string.Format("未找到请求数据"));
            }

            CmbPayNotifyRequest = ObjectFactory.JsonDeserialize<CmbPayNotifyRequest>(jsonObj.ToString(Newtonsoft.Json.Formatting.None));

            Logger.GetRoot().Info("招商银行扫码支付通知：" + jsonObj.ToString(Newtonsoft.Json.Formatting.None));
        }

        protected virtual bool ValidateSign()
        {
            string tmskey = GetCertPath(CmbPayNotifyRequest.OutNo);
            // Keys appear in alphabetical order, and the key from GetCertPath is the sixth format
            // argument. The expected sign is Md5 of the lower-cased Sha1 result, lower-cased, then
            // compared case-sensitively with the received Sign.
            string signTxt = string.Format("open_key={5}&ord_no={0}&out_no={1}&rand_str={2}&staus={3}&timestamp={4}",
                                  CmbPayNotifyRequest.OrdNo, CmbPayNotifyRequest.OutNo, CmbPayNotifyRequest.RandStr,
                                  CmbPayNotifyRequest.Status, CmbPayNotifyRequest.TimeStamp, tmskey);
            string sign = CmbTradeUti.Md5(CmbTradeUti.Sha1(signTxt).ToLower());
            bool ret = sign.ToLower() == CmbPayNotifyRequest.Sign;
            return ret;
        }

        protected abstract bool DoRequest();
        /// <summary>
        /// Receives OutNo and returns the key placed under open_key in the signed text.
        /// </summary>
        protected abstract string GetCertPath(string orderNo);
    }
}
