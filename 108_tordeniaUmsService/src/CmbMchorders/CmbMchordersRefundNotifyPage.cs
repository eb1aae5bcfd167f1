/*
 * An abstract ASP.NET page that handles refund-result notifications for the bank's aggregate
 * payments. On load it reads the URL parameters and checks their signature against the public key
 * a subclass supplies. It then runs the subclass's DoRequest and writes a signed JSON success
 * reply. The parse step must come first, because it fills both the parameter map and the request
 * object that GetPublicKey receives. Any failure is logged, and no reply body is written.
 */
using tordenia.UmsService.CmbMchorders;
using tordenia.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace tordenia.UmsService.CmbMchorders
{
    /// <summary>
    /// 招商银行聚合支付退款结果通知页面基类
    /// </summary>
    public abstract class CmbMchordersRefundNotifyPage : System.Web.UI.Page
    {
        /// <summary>
        /// Holds the JSON in the biz_content parameter once ParseRequestInfo has run; it stays null
        /// until then.
        /// </summary>
        private CmbMchordersPayNotifyRequest _payNotifyRequest;
        /// <summary>
        /// Every request parameter as a string, used for signature verification.
        /// </summary>
        private Dictionary<string, string> _notifyParams;

        /// <summary>
        /// 执行退款业务操作，子类重载操作逻辑
        /// </summary>
        /// <returns></returns>
        protected abstract string DoRequest();

        /// <summary>
        /// 招商银行的国密公钥（验证通知的签名）
        /// </summary>
        protected abstract string GetPublicKey(CmbMchordersPayNotifyRequest request);

        /// <summary>
        /// 字符编码，默认UTF-8
        /// </summary>
        protected virtual string Charset { get { return "UTF-8"; } }

        /// <summary>
        /// 招商银行支付结果通知内容
        /// </summary>
        protected virtual CmbMchordersPayNotifyRequest CmbPayNotifyRequest { get { return _payNotifyRequest; } set { _payNotifyRequest = value; } }

        /// <summary>
        /// 处理请求
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            var response = new CmbMchordersNotifyResponse();
            try
            {
                ParseRequestInfo();
                if (!CmbMchordersUtil.VerifySign(_notifyParams, GetPublicKey(CmbPayNotifyRequest)))
                {
                    throw new Exception("招商银行聚合支付退款结果通知验签失败");
                }
                // This runs only after verification succeeds. If it throws, the catch below skips
                // the success reply.
                DoRequest();

                var result = new Dictionary<string, string>();
                result.Add("version", "0.0.1");
                result.Add("encoding", "UTF-8");
                result.Add("signMethod", "02");
                result.Add("returnCode", "SUCCESS");
                // The fields are put in key order before signing. The sign entry is added
                // afterwards, so it is not part of its own signed input.
                result = result.OrderBy(m => m.Key).ToDictionary(p => p.Key, o => o.Value);
                result.Add("sign", CmbMchordersUtil.GetSign(result, CmbMchordersUtil.KEY));

                response.RespCode = "SUCCESS";
                response.ReturnCode = "SUCCESS";
                response.Sign = result["sign"];

                Context.Response.Write(Newtonsoft.Json.JsonConvert.SerializeObject(response));
                Context.Response.End();
            }
            catch (Exception ex)
            {
                // Missing data, a failed signature check and subclass errors all end here and are
                // only logged.
                Logger.GetRoot().Error("招商银行聚合支付结果通知中把请求内容解析成对象时出现错误。", ex);
            }
        }

        private PageParser _pageParser = null;
        private void ParseRequestInfo()
        {
            _pageParser = new PageParser(Context, PageContentType.UrlParams);
            var content = _pageParser.Parse();
            if (content == null)
            {
                throw new Exception("未找到请求数据");
            }
            Logger.GetRoot().Info(string.Format("招商银行聚合支付退款结果通知中的请求参数：{0}", content));
            _notifyParams = _pageParser.JObjectParameters.ToObject<Dictionary<string, string>>();
            // The lookup uses "as string", so a biz_content value that is not a string is passed
            // to the deserializer as null.
            CmbPayNotifyRequest = Newtonsoft.Json.JsonConvert.DeserializeObject<CmbMchordersPayNotifyRequest>(_pageParser.GetParameter("biz_content") as string);
        }
    }
}
