/*
 * Handles an asynchronous payment notice posted by Alipay for a WAP payment. The posted form
 * fields are read and the parking area is taken from the number before the first '-' in "subject".
 * The signature is checked against that area's Alipay public key, and the order named by
 * "out_trade_no" is then updated according to "trade_status". Order commit, refund and cancel come
 * from the inherited AlipayWapPayNotify page. The response body is always a single word:
 * "success", "fail", or the unrecognised trade status itself.
 */
using System;
using System.Collections.Generic;
using System.Threading;

using tordenia.Util;
using tordenia.CATone.Common;
using tordenia.CATone.WSModel;
using tordenia.CATone.WSProxy;
using Aop.Api.Util;
using tordenia.AlipayServices;

namespace tordenia.CATone.Web.Alipay
{
    /// <summary>
    /// 支付宝异步通知页面2（使用公钥进行验证）
    /// </summary>
    public class AlipayWapPayNotify2 : AlipayWapPayNotify
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Notify();
        }

        private void Notify()
        {
            // An empty or missing parameter set is answered "fail" and nothing else happens.
            Dictionary<string, string> responseParams = GetRequestPost();
            if ((responseParams == null) || (responseParams.Count <= 0))
            {
                Logger.GetRoot().Error("支付宝异步通知无返回参数");
                Response.Write("fail");
            }
            else
            {
                int areaId = 0;
                AreaParamsModel areaParams = null;
                PaymentConfigModel paymentConfigModel = null;

                try
                {
                    // A missing "subject" key throws and is caught below, so the notice is
                    // answered "fail".
                    string subject = responseParams["subject"];
                    string[] subjectNums = subject.Split(new char[] { '-' });

                    // For a subject "12-abc" the split gives "12", so areaId is 12. If the text
                    // does not parse, TryParse leaves areaId at 0 and that value is still looked
                    // up.
                    Int32.TryParse(subjectNums[0], out areaId);
                    areaParams = AppUtil.GetAreaFromCache(areaId);
                    paymentConfigModel = areaParams.GetAlipayConfig();

                    // The signature check runs over all posted parameters with the area's
                    // PaySysPublicKey, UTF-8 and AlipayConfig.SignType. No order is touched unless
                    // it passes.
                    bool rsaCheckV1 = AlipaySignature.RSACheckV1(
                        responseParams,
                        paymentConfigModel.PaySysPublicKey,
                        "utf-8",
                        AlipayConfig.SignType,false
                    );
                    if (!rsaCheckV1)
                    {
                        Logger.GetRoot().Error("支付宝异步通知返回参数验证失败: " + responseParams["sign"]);
                        Response.Write("fail");
                        return;
                    }
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error("支付宝异步通知返回参数无效", ex);
                    Response.Write("fail");
                    return;
                }

                // result stays null only if no branch below assigns it. Every path shown does
                // assign it, including the catch.
                string tradeNo = "";
                string orderId = "";
                string result = null;
                try
                {
                    orderId = responseParams["out_trade_no"];
                    tradeNo = responseParams["trade_no"];
                    string tradeStatus = responseParams["trade_status"];
                    // When "gmt_payment" is absent, the order's trade time becomes
                    // DateTime.MinValue.
                    DateTime tradeTime = responseParams.ContainsKey("gmt_payment") ? DateUtil.FromLong(responseParams["gmt_payment"]) : DateTime.MinValue;

                    CAToneOrderWebService orderService = ObjectFactory.GetWebService<CAToneOrderWebService>();
                    // The order is looked up by the area id from the subject together with
                    // out_trade_no.
                    ResResult orderResult = orderService.GetOrder(areaParams.AreaID, orderId);

                    OrderModel payOrder = orderResult.Data as OrderModel;
                    // Only an order that is still waiting for payment is changed. A missing or already
                    // handled order is answered "success", so repeated notices have no further
                    // effect.
                    if (payOrder != null && payOrder.Status == OrderStatus.WaitingPay)
                    {
                        payOrder.PayType = PayType.AliPay;
                        switch (tradeStatus)
                        {
                            // Both paid statuses are handled alike: the Alipay trade number and
                            // payment time are stored on the order before it is committed.
                            case "TRADE_SUCCESS":
                            case "TRADE_FINISHED":
                                payOrder.TradeNo = tradeNo;
                                payOrder.TradeTime = tradeTime;

                                // "success" is set before CommitOrder runs, so Alipay sees success
                                // even when the commit reports a problem. If CommitOrder throws,
                                // the catch below replaces it with "fail".
                                result = "success";
                                string payResult = CommitOrder(payOrder, areaParams);
                                // Any non-empty text from CommitOrder starts a refund. The refund
                                // runs on a new thread, so the response is written without waiting
                                // for it.
                                if (payResult != "")
                                {
                                    ThreadStart fun = delegate() { OrderRefund(payOrder, areaParams); };
                                    Thread thread = new Thread(fun);
                                    thread.Start();
                                }
                                break;

                            // A closed trade cancels the still-unpaid order and is acknowledged.
                            case "TRADE_CLOSED":
                                CancelOrder(payOrder);

                                result = "success";
                                break;

                            default:
                                Logger.GetRoot().Info(string.Format("支付宝异步通知处理时未知的订单状态：{0},{1},{2}", orderId, tradeNo, tradeStatus));
                                // An unknown status is written back as the response body. Because
                                // that body is not "success", the notice is not acknowledged.
                                result = tradeStatus;
                                break;
                        }
                    }
                    else
                    {
                        result = "success";
                        Logger.GetRoot().Warn(string.Format("支付宝异步通知的订单不存在或已支付成功：{0},{1},{2}", orderId, tradeNo, tradeStatus));
                    }
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error("支付宝异步通知处理时出现错误：" + this.Request.Url.OriginalString, ex);
                    result = "fail";
                }

                // Writes the single-word result chosen above as the whole reply to Alipay.
                Response.Write(result);
            }
        }
    }
}
