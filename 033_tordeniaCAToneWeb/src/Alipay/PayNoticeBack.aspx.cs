/*
 * Processes Alipay's asynchronous payment notification, which arrives as posted form fields. The
 * area ID is the number before the first hyphen of the subject inside the notify_data XML, and
 * that area's keys check the signature. For a verified notification whose order is still waiting,
 * a paid status records the trade number and time and confirms payment through the order service.
 * If that confirmation fails, a background thread refunds the payment and, when the refund
 * succeeds, cancels the order. A closed trade cancels the order, and the text written back is
 * "success", "fail" or the unrecognized trade status.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml;
using tordenia.AlipayServices.Msg;
using tordenia.CATone.Common;
using tordenia.CATone.WSModel;
using tordenia.CATone.WSProxy;
using tordenia.Util;
using System.Web.Configuration;

using Aop.Api.Domain;
using Aop.Api.Request;
using Aop.Api.Response;
using Aop.Api;

using AlipayF2FPay = tordenia.AlipayServices.AlipayF2FPay;
using tordenia.AlipayServices.AlipayF2FPay;

namespace tordenia.CATone.Web.Alipay
{
    public class AlipayWapPayNotify : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Notify();
        }

        /// <summary>
        /// 返回通知
        /// </summary>
        private void Notify()
        {
            // All posted fields, including sign and notify_data, go into one dictionary, which
            // serves both the signature check and the parsing.
            Dictionary<string, string> sArray = GetRequestPost();

            if (sArray == null || sArray.Count <= 0)
            {
                Logger.GetRoot().Error("支付宝异步通知无返回参数");
                Response.Write("fail");
                return;
            }

            //解析支付宝返回的参数
            int areaID = 0;    //车场分区

            //解析业务数据
            string notify_data = sArray["notify_data"];
            XmlDocument doc = new XmlDocument();
            // With no resolver, LoadXml does not fetch external DTDs or entities that the
            // notification refers to.
            doc.XmlResolver = null;
            doc.LoadXml(notify_data);
            string subject = doc.SelectSingleNode("/notify/subject").InnerText;
            // For example, a subject starting "15-" yields area 15. If the text before the first
            // hyphen is not a number, TryParse fails and areaID stays 0.
            string[] arr = subject.Split('-');
            int.TryParse(arr[0], out areaID);

            //从服务器端获取车场的缓存的配置数据
            AreaParamsModel areaParams = AppUtil.GetAreaFromCache(areaID);

            //使用支付宝推荐方式
            PaymentConfigModel alipayConfig = areaParams.GetAlipayConfig();
            AlipayNotify aliNotify = new AlipayNotify(alipayConfig.PartnerID, alipayConfig.PartnerKey, alipayConfig.PrivateRsaKey,alipayConfig.PaySysPublicKey);
            // The signature is checked before any order lookup, so a post that fails verification
            // never reaches the order service.
            bool verifyResult = false;
            try
            {
                verifyResult = aliNotify.VerifyNotify(sArray, sArray["sign"]);
                if (!verifyResult)
                {
                    Logger.GetRoot().Error("支付宝异步通知返回参数验证失败: " + sArray["sign"]);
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

            string aliTradeNo = "";
            string paraOrderNo = "";
            OrderModel payOrder = null;
            string rModel = null;
            //处理业务数据
            try
            {
                // A missing XML node throws here, and the catch below answers with "fail".
                paraOrderNo = doc.SelectSingleNode("/notify/out_trade_no").InnerText;
                aliTradeNo = doc.SelectSingleNode("/notify/trade_no").InnerText;
                string trade_status = doc.SelectSingleNode("/notify/trade_status").InnerText;
                DateTime payTime = DateUtil.FromLong(doc.SelectSingleNode("/notify/gmt_payment").InnerText);

                CAToneOrderWebService CAToneOrderWebService = ObjectFactory.GetWebService<CAToneOrderWebService>();
                ResResult result = CAToneOrderWebService.GetOrder(areaParams.AreaID, paraOrderNo);
                payOrder = result.Data as OrderModel;

                // Only orders still waiting are changed. A missing order, or one no longer
                // waiting, is answered with "success" and only logged.
                if (payOrder != null && payOrder.Status == OrderStatus.Waiting)
                {
                    payOrder.PayType = PayType.AlipayWap;

                    switch (trade_status)
                    {
                        case "TRADE_SUCCESS":
                        case "TRADE_FINISHED":
                            payOrder.TradeNo = aliTradeNo;
                            payOrder.TradeTime = payTime;

                            rModel = "success";
                            // The response stays "success" even when the commit fails, because the
                            // paid amount is then handled by the refund thread.
                            string error = CommitOrder(payOrder, areaParams);
                            if (error != "")
                            {
                                // The refund runs on its own thread, so the response is written at
                                // once; OrderRefund waits 5 seconds before it calls Alipay.
                                System.Threading.Thread refundThread = new System.Threading.Thread(() => OrderRefund(payOrder, areaParams));
                                refundThread.Start();
                            }

                            break;
                        case "TRADE_CLOSED":
                            CancelOrder(payOrder);
                            rModel = "success";
                            break;
                        default:
                            Logger.GetRoot().Warn(string.Format("支付宝异步通知处理时未知的订单状态：{0},{1},{2}", paraOrderNo, aliTradeNo, trade_status));
                            // Echoing an unknown status writes neither "success" nor "fail".
                            rModel = trade_status;
                            break;
                    }
                }
                else
                {
                    rModel = "success";
                    Logger.GetRoot().Warn(string.Format("支付宝异步通知的订单不存在或已支付成功：{0},{1},{2}", paraOrderNo, aliTradeNo, trade_status));
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("支付宝异步通知处理时出现错误：" + notify_data, ex);
                rModel = "fail";
            }

            Response.Write(rModel);
        }

        #region 辅助方法

        /// <summary>
        /// 获取请求数据
        /// </summary>
        /// <returns></returns>
        protected Dictionary<string, string> GetRequestPost()
        {
            // sb only feeds the debug log. For example, fields a=1 and b=2 are logged as
            // "a:1;b:2".
            StringBuilder sb = new StringBuilder();
            int i = 0;
            Dictionary<string, string> sArray = new Dictionary<string, string>();

            System.Collections.Specialized.NameValueCollection coll;
            //Load Form variables into NameValueCollection variable.
            coll = Request.Form;

            // Get names of all forms into a string array.
            String[] requestItem = coll.AllKeys;

            for (i = 0; i < requestItem.Length; i++)
            {
                if (sb.Length > 0)
                {
                    sb.Append(";");
                }
                sb.Append(requestItem[i]).Append(":").Append(coll[requestItem[i]]);
                sArray.Add(requestItem[i], coll[requestItem[i]]);
            }

            Logger.GetRoot().Debug(string.Format("支付宝异步通知的参数：{0}\r\n{1}", Request.Url.OriginalString, sb.ToString()));

            return sArray;
        }

        /// <summary>
        /// 调用CAToneService提交订单
        /// </summary>
        /// <param name="order"></param>
        /// <returns>错误信息</returns>
        protected string CommitOrder(OrderModel order, AreaParamsModel areaParams)
        {
            // error stays empty on success. sendMsg is set only when the service accepts the
            // payment, so user notices go out only for confirmed orders.
            string error = "";

            bool sendMsg = false;
            try
            {
                Logger.GetRoot().Info(string.Format("收到支付宝后台关于订单【{0}】支付成功的通知，正在向系统确认缴费......", order.OrderNo));

                CAToneOrderWebService CAToneOrderWebService = ObjectFactory.GetWebService<CAToneOrderWebService>();
                ResResult result = CAToneOrderWebService.PayOrder2(order.AreaID, order);
                if (result.ErrCode == 0)
                {
                    sendMsg = true;
                    Logger.GetRoot().Info(string.Format("完成了订单【{0}】的确认缴费。", order.OrderNo));
                }
                else
                {
                    error = result.ErrMsg;

                    Logger.GetRoot().Error(error);
                }

            }
            catch (Exception ex)
            {
                error = string.Format("更新订单[{0}]时出现错误。", order.OrderNo);
                Logger.GetRoot().Error(error, ex);
            }

            if (sendMsg && !string.IsNullOrEmpty(order.WorkStationNo))
            {
                int iCode;
                // WorkStationNo must parse as an int, which is then used as the user ID for
                // looking up messaging settings; a non-numeric value skips all notices.
                if (int.TryParse(order.WorkStationNo, out iCode))
                {
                    try
                    {
                        //获取配置查询免费离场时间
                        int freeLeaveMinutes = AppUtil.GetFreeLeaveMinutes(areaParams.AreaID);

                        CAToneUserWebService UserService = ObjectFactory.GetWebService<CAToneUserWebService>();
                        ResResult userResult = UserService.GetUser(iCode);
                        UserModel user = null;
                        if (userResult.Data != null)
                        {
                            user = userResult.Data as UserModel;
                        }

                        switch (order.ChargeType)
                        {
                            // A WeChat template message needs a user with a config, a WeChat user
                            // ID and the receive flag on. The Alipay push is sent whether or not
                            // the user record exists.
                            case ChargeType.VipMoney:
                                {
                                    if (user != null && user.Config != null && !string.IsNullOrEmpty(user.WxUserID) && user.Config.IsReceiveMsgInWx)
                                    {
                                        WXServices.Msg.WXMsgUtil.SendPayTemplateMsg(order, areaParams, freeLeaveMinutes);
                                    }

                                    //发送支付宝消息推送
                                    AlipayMsgUtil.SendPayTemplateMsg(order, areaParams, freeLeaveMinutes);
                                }

                                break;
                            // The same rule as VipMoney applies, but with the month-card payment
                            // templates.
                            case ChargeType.MoveCarRequest:
                                {
                                    //发送微信模板消息：月卡汽车订单缴费通知
                                    if (user != null && user.Config != null && !string.IsNullOrEmpty(user.WxUserID) && user.Config.IsReceiveMsgInWx)
                                    {
                                        WXServices.Msg.WXMsgUtil.SendMCardPayTemplateMsg(order, areaParams);
                                    }

                                    //发送支付宝消息推送
                                    AlipayMsgUtil.SendMCardPayTemplateMsg(order, areaParams);
                                }

                                break;
                            case ChargeType.Juan:
                                break;
                            case ChargeType.Charge:
                                break;
                            case ChargeType.AddTime:
                                break;
                            default:
                                break;
                        }
                    }
                    catch (System.Exception ex)
                    {
                        // Notice errors are only logged and never change the returned error, so a
                        // failed message cannot trigger a refund.
                        string msgError = string.Format("向用户推送【{0}】订单缴费成功通知时出现错误。", order.OrderNo);
                        Logger.GetRoot().Error(msgError, ex);
                    }
                }
            }

            return error;
        }

        /// <summary>
        /// 取消订单
        /// </summary>
        /// <param name="payOrder"></param>
        /// <returns></returns>
        protected void CancelOrder(OrderModel payOrder)
        {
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

        /// <summary>
        /// 退款操作
        /// </summary>
        /// <param name="payOrder"></param>
        protected void OrderRefund(object payOrder, AreaParamsModel areaParams)
        {
            // The only caller passes an OrderModel, so the cast yields the order.
            OrderModel order = payOrder as OrderModel;

            //延迟退款：支付完成后5秒退款
            System.Threading.Thread.Sleep(5*1000);

            try
            {
                PaymentConfigModel alipayConfig = areaParams.GetAlipayConfig();

                Logger.GetRoot().Info(string.Format("车场【{0}】订单【{1}】正在退款......", order.AreaID, order.OrderNo));

                // The key files sit under the application root. For AreaID 12 the private key path
                // is "<root>Alipay\12\rsa_private_key.pem", and for AreaID 0 it is
                // "<root>Alipay\rsa_private_key.pem"; the public key follows the same pattern.
                AlipayF2FPay.IAlipayTradeService service = new AlipayTradeImpl("https://openapi.alipay.com/gateway.do", alipayConfig.AlipayAppID, string.Format("{0}Alipay{1}\\rsa_private_key.pem", System.Web.HttpRuntime.AppDomainAppPath.ToString(), order.AreaID == 0 ? "" : "\\" + order.AreaID), string.Format("{0}Alipay{1}\\alipay_rsa_public_key.pem", System.Web.HttpRuntime.AppDomainAppPath.ToString(), order.AreaID == 0 ? "" : "\\" + order.AreaID), alipayConfig.AlipaySignType);

                AlipayF2FPay.AlipayTradeRefundContentBuilder builder = new AlipayF2FPay.AlipayTradeRefundContentBuilder();
                builder.out_trade_no = order.OrderNo;
                // The order number also serves as the refund request number, so each order has a
                // single refund request number.
                builder.out_request_no = order.OrderNo;
                // The full order amount is refunded with two decimals, so 12.5 becomes "12.50".
                builder.refund_amount = order.Amount.ToString("F2");
                builder.refund_reason = string.Format("停车缴费失败的退款");

                AlipayF2FPay.AlipayF2FRefundResult result = service.TradeRefund(builder);

                switch (result.Status)
                {
                    // The order is cancelled only after a confirmed refund. FAILED and UNKNOWN
                    // results leave the order unchanged and are only logged.
                    case AlipayF2FPay.ResultEnum.SUCCESS:
                        Logger.GetRoot().Info(string.Format("车场【{0}】订单【{1}】退款成功", order.AreaID, order.OrderNo));

                        //退款成功：取消订单
                        this.CancelOrder(order);

                        break;
                    case AlipayF2FPay.ResultEnum.FAILED:
                        Logger.GetRoot().Error(string.Format("车场【{0}】订单【{1}】退款失败：{2}", order.AreaID, order.OrderNo, result.response.Msg + ":" + result.response.SubMsg));
                        break;
                    case AlipayF2FPay.ResultEnum.UNKNOWN:
                        Logger.GetRoot().Error(string.Format("车场【{0}】订单【{1}】退款异常：{2}", order.AreaID, order.OrderNo, result.response.Msg + ":" + result.response.SubMsg));
                        break;
                }
            }
            catch (Exception ex)
            {
                // Every error on this background thread is caught here, because an unhandled
                // exception on such a thread would end the process.
                Logger.GetRoot().Error(string.Format("车场【{0}】订单【{1}】出现错误。", order.AreaID, order.OrderNo), ex);
            }
        }
        #endregion
    }

}
