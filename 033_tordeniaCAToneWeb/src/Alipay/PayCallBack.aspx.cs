/*
 * Handles the browser's return from an Alipay wap payment. It reads the query-string parameters,
 * checks their signature with the payment keys of the current user's parking area, and redirects
 * to the PayBack page with the order number, the Alipay trade number and a status. A "success"
 * result maps to the completed order status plus the area ID; any other result maps to the waiting
 * status with an encoded failure message. The query parameters are parsed once and kept in a field
 * for the page's lifetime. The commit and cancel helpers call the order web service and turn its
 * errors into log entries rather than exceptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using tordenia.CATone.Common;
using tordenia.CATone.WSModel;
using tordenia.CATone.WSProxy;
using tordenia.Util;
using System.Web.Configuration;

using Aop.Api.Util;

namespace tordenia.CATone.Web.Alipay
{
    public class AlipayWapPayCallback : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Callback();
        }

        /// <summary>
        /// 前台地址: 支付页面返
        /// </summary>
        private void Callback()
        {
            // An empty or missing parameter set ends the request with a plain message before any
            // area configuration is loaded.
            Dictionary<string, string> sArray = GetUrlParameters();
            if (sArray == null || sArray.Count <= 0)
            {
                Logger.GetRoot().Error("支付宝同步通知无返回参数");
                Response.Write("无返回参数");

                return;
            }

            // The area comes from the current user, not from the returned parameters, so the keys
            // used for verification belong to that user's area.
            int areaID = UserUtil.GetCurrentAreaId();
            Logger.GetRoot().Debug("车场分区：" + areaID);

            AreaParamsModel areaParams = AppUtil.GetAreaFromCache(areaID);
            PaymentConfigModel alipayConfig = areaParams.GetAlipayConfig();
            AlipayNotify aliNotify = new AlipayNotify(alipayConfig.PartnerID, alipayConfig.PartnerKey, alipayConfig.PrivateRsaKey, alipayConfig.PaySysPublicKey);

            bool verifyResult;
            try
            {
                // A missing "sign" key throws KeyNotFoundException, which the catch below answers
                // with the same "fail" as a bad signature.
                verifyResult = aliNotify.VerifyReturn(sArray, sArray["sign"]);
                if (!verifyResult)
                {
                    Logger.GetRoot().Error("支付宝同步通知返回参数验证失败: " + sArray["sign"]);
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

            string paraOrderNo = sArray["out_trade_no"];
            string aliTradeNo = sArray["trade_no"];

            string rModel = "支付失败";
            string url = "";

            // Only the exact value "success" counts as paid. For example, result=fail gives the
            // Waiting status with msg set to the URL-encoded failure text, and that query carries
            // no areaID.
            if (sArray["result"] == "success")
            {
                url = string.Format("{0}?orderno={1}&tradeno={2}&status={3}&areaID={4}&from={5}", "~/Park/PayBack.aspx", paraOrderNo, aliTradeNo, OrderStatus.Completed.ToString("D"), areaParams.AreaID, ClientSystem.Alipay.ToString("D"));
            }
            else
            {
                url = string.Format("{0}?orderno={1}&tradeno={2}&status={3}&msg={4}&from={5}", "~/Park/PayBack.aspx", paraOrderNo, aliTradeNo, OrderStatus.Waiting.ToString("D"), HttpUtility.UrlEncode(rModel), ClientSystem.Alipay.ToString("D"));
            }

            Logger.GetRoot().Debug("Transfer: " + url);
            Response.Redirect(url);
        }

        #region 辅助方法

        private Dictionary<string, string> _urlParameters = null;       //URL传输参数

        /// <summary>
        /// 获取URL传输参数
        /// </summary>
        /// <returns></returns>
        private Dictionary<string, string> GetUrlParameters()
        {
            // Later calls return the same dictionary without parsing or logging the URL again.
            if (_urlParameters != null) return _urlParameters;

            Logger.GetRoot().Debug(Request.Url.OriginalString);

            _urlParameters = HttpHelper.GetUrlParameters(Request.Url);

            return _urlParameters;
        }

        /// <summary>
        /// 调用CAToneService提交订单
        /// </summary>
        /// <param name="order"></param>
        /// <returns>错误信息</returns>
        private string CommitOrder(OrderModel order)
        {
            // An empty string means the service accepted the payment (ErrCode 0). Otherwise it
            // holds the service's ErrMsg, or a generic message if the call threw.
            string error = "";
            try
            {
                Logger.GetRoot().Info(string.Format("收到支付宝后台关于订单【{0}】支付成功的通知，正在向系统确认缴费......", order.OrderNo));

                CAToneOrderWebService CAToneOrderWebService = ObjectFactory.GetWebService<CAToneOrderWebService>();
                ResResult result = CAToneOrderWebService.PayOrder2(order.AreaID, order);
                if (result.ErrCode != 0)
                {
                    error = result.ErrMsg;

                    Logger.GetRoot().Error(error);
                }

                Logger.GetRoot().Info(string.Format("完成了订单【{0}】的确认缴费。", order.OrderNo));
            }
            catch (Exception ex)
            {
                error = string.Format("更新订单[{0}]时出现错误。", order.OrderNo);
                Logger.GetRoot().Error(error, ex);
            }

            return error;
        }

        /// <summary>
        /// 取消订单
        /// </summary>
        /// <param name="payOrder"></param>
        /// <returns></returns>
        private void CancelOrder(OrderModel payOrder)
        {
            // Failures, whether a non-zero ErrCode or an exception, are only logged, and the
            // caller gets no signal.
            try
            {
                CAToneOrderWebService CAToneOrderWebService = ObjectFactory.GetWebService<CAToneOrderWebService>();
                ResResult result = CAToneOrderWebService.CancelOrder(payOrder.AreaID, "0", payOrder.OrderNo);
                if (result.ErrCode == 0)
                {
                    Logger.GetRoot().Info("取消订单成功: " + payOrder.TradeNo + ":" + payOrder.OrderNo);
                }
                else
                {
                    Logger.GetRoot().Info("取消订单失败: " + payOrder.TradeNo + ":" + payOrder.OrderNo, new Exception(result.ErrMsg));
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("取消订单时出现错误: " + payOrder.OrderNo, ex);
            }
        }

        #endregion
    }
}
