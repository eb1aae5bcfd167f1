/*
 * Handles the browser's return from a WAP Alipay payment. The query-string parameters are
 * collected once, and their signature is checked with the area's Alipay public key. On success the
 * user is redirected to the pay-back page with the order number, trade number, paid status, area
 * id and client system. A failed check, an exception or no parameters at all give "fail" or an
 * error text instead of a redirect. The area comes from the current user, not from the request.
 */
using tordenia.AlipayServices;
using tordenia.CATone.Common;
using tordenia.CATone.WSModel;
using tordenia.CATone.WSProxy;
using tordenia.CATone.Web.Controls;
using tordenia.Util;
using System;
using System.Collections.Generic;
using System.Linq;

namespace tordenia.CATone.Web.Alipay
{
    /// <summary>
    /// 支付宝  WAP 支付完成同步通知
    /// </summary>
    public class AlipayWapPayCallback2 : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Callback reads keys such as "sign" through the indexer, so a missing key throws and
            // is answered here with "fail".
            try
            {
                Callback();
            }
            catch (Exception)
            {
                Response.Write("fail");
            }
        }

        /// <summary>
        /// 支付宝同步回调
        /// </summary>
        private void Callback()
        {
            Dictionary<string, string> originalData = GetUrlParameters();

            if (originalData != null && originalData.Count > 0)
            {

                // Stays 0 only if reading the current area throws, and the catch below then
                // returns before the value is used.
                int areaID = 0;

                string strSign = originalData["sign"];

                try
                {
                    areaID = UserUtil.GetCurrentAreaId();

                    Logger.GetRoot().Debug("车场分区：" + areaID);

                    //用支付宝公钥验证签名
                    AreaParamsModel areaParams = AppUtil.GetAreaFromCache(areaID);
                    PaymentConfigModel alipayConifg = areaParams.GetAlipayConfig();

                    //这里传入的参数必须是原始的URLEncode编码后的参数
                    bool RSACheck = Aop.Api.Util.AlipaySignature.RSACheckV1(originalData, alipayConifg.PaySysPublicKey, "utf-8", AlipayConfig.SignType, false);

                    if (!RSACheck)
                    {
                        Logger.GetRoot().Error("支付宝同步通知返回参数验证失败: " + strSign);
                        Response.Write("fail");
                        return;
                    }
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error("支付宝同步通知返回参数无效", ex);
                    Response.Write("fail");
                    return;
                }

                // Only reached after the signature has passed, so these values come from the
                // checked parameter set.
                string orderNo = originalData["out_trade_no"];
                string alipayTradeNo = originalData["trade_no"];

                // The status and the client system are written as their numeric enum values ("D"
                // format). For order "A1", trade "T9" and area 5 this gives
                // ~/Park/PayBack.aspx?orderno=A1&tradeno=T9&status=…&areaID=5&from=….
                string transferUrl = string.Format("{0}?orderno={1}&tradeno={2}&status={3}&areaID={4}&from={5}", "~/Park/PayBack.aspx", orderNo, alipayTradeNo, OrderStatus.SuccessPay.ToString("D"), areaID, ((int)ClientSystem.CATone).ToString("D"));

                Logger.GetRoot().Debug("Transfer: " + transferUrl);

                Response.Redirect(transferUrl);

            }
            else
            {
                Logger.GetRoot().Error("支付宝同步通知无返回参数");
                Response.Write("无返回参数");
            }
        }

        /// <summary>
        /// 获得返回的参数
        /// </summary>
        /// <returns></returns>
        private Dictionary<string, string> GetUrlParameters()
        {
            // The dictionary is built once per page instance and cached in _urlParameters, so
            // later calls return the same object.
            if (_urlParameters != null)
            {
                return _urlParameters;
            }

            Logger.GetRoot().Info(string.Format("支付宝同步通知:{0}", Request.Url.OriginalString));

            int index = 0;

            _urlParameters = new Dictionary<string, string>();

            //取得url里支付宝返回的所有的GET参数
            System.Collections.Specialized.NameValueCollection coll = Request.QueryString;                //获取url中包含的所有参数名
            String[] requestItem = coll.AllKeys;

            // Every query-string key becomes one entry. For a key repeated in the URL, the
            // QueryString indexer returns all its values joined by commas.
            for (index = 0; index < requestItem.Length; index++)
            {
                _urlParameters.Add(requestItem[index], Request.QueryString[requestItem[index]]);
            }

            return _urlParameters;
        }

        private Dictionary<string, string> _urlParameters = null;
    }
}
