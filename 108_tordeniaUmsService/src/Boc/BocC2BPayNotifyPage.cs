/*
 * Handles a Bank of China scan-to-pay result notification posted as JSON by parsing the body into
 * a BocC2BPayNotifyRequest. Only when ReturnActFlag is "1" and OrderStatus is "1" or "5" does it
 * check the signature against the certificate path from GetCertPath and then call DoRequest. Every
 * failure is only logged, and nothing is written to the response here.
 */
using System;
using System.Web;
using System.Web.UI;
using log4net;
using Newtonsoft.Json.Linq;
using tordenia.Util;
using PageParser = tordenia.Util.PageParser;

namespace tordenia.UmsService.Boc
{
    /// <summary>
    /// 中国银行C扫B支付结果通知页面
    /// </summary>
    public abstract class BocC2BPayNotifyPage : System.Web.UI.Page
    {
        private PageParser _pageParser = null;
        private BocC2BPayNotifyRequest _bocRequest;

        /// <summary>
        /// 从数据源读取证书文件的路径
        /// </summary>
        /// <param name="merchantNo"></param>
        /// <param name="bocOrderNo"></param>
        /// <returns></returns>
        protected abstract string GetCertPath(string merchantNo, string bocOrderNo);

        /// <summary>
        /// 执行具体业务处理，返回false时将被视为出错
        /// </summary>
        /// <returns></returns>
        protected abstract bool DoRequest();

        /// <summary>
        /// 请求时的字符编码
        /// </summary>
        protected virtual string Charset
        {
            get
            {
                return "UTF-8";
            }
        }

        protected virtual BocC2BPayNotifyRequest BocRequest
        {
            get { return this._bocRequest; }
            set { this._bocRequest = value; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            //通过log4net记录客户端请求
            Logger.GetRoot().Info("接收到中国银行支付结果通知......");

            try
            {
                //把请求内容解析成对象
                ParseRequestInfo();
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("中国银行支付结果通知中把请求内容解析成对象时出现错误。", ex);
            }

            // A parse failure leaves BocRequest null, so this whole block is skipped. Example:
            // ReturnActFlag "1" with OrderStatus "5" goes on to the signature check, while
            // OrderStatus "2" or ReturnActFlag "0" ends the load with nothing done.
            if (BocRequest != null && BocRequest.ReturnActFlag == "1" && (BocRequest.OrderStatus == "1" || BocRequest.OrderStatus == "5"))
            {
                try
                {
                    //验证签名
                    if (!ValidateSign())
                    {
                        Logger.GetRoot().Error("中国银行支付结果通知中验证签名失败。");

                        return;
                    }
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error("中国银行支付结果通知中验证签名时出现错误。", ex);

                    return;
                }

                try
                {
                    //进行具体请求的业务处理
                    DoRequest();
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error("处理中国银行支付结果通知时出现错误。", ex);
                }
            }
        }

        private void ParseRequestInfo()
        {
            this._pageParser = new PageParser(Context, PageContentType.Json);
            this._pageParser.Parse();
            JObject data = this._pageParser.JObjectParameters;
            if (data == null)
            {
                // Throwing here leaves BocRequest unset; Page_Load logs the exception and skips
                // the rest.
                throw new Exception("未找到请求数据");
            }
            this.BocRequest = data.ToObject<BocC2BPayNotifyRequest>();
        }

        /// <summary>
        /// 验证中国银行通知请求中的签名是否合法
        /// </summary>
        protected virtual bool ValidateSign()
        {
            // Uses the merchant and order numbers from the parsed notification, so
            // ParseRequestInfo must have run first. Exceptions from GetCertPath or VerifySign
            // reach the catch in Page_Load and stop processing before DoRequest.
            string certPath = GetCertPath(BocRequest.MerchantNo, BocRequest.OrderNo);
            bool result = BocTradeUtil.VerifySign(BocRequest, certPath);

            return result;
        }
    }
}
