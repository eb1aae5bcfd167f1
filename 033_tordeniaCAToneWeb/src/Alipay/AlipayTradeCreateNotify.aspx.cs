/*
 * Handles Alipay's asynchronous trade notification for H5 and desktop payments, posted as a form.
 * It reads the area ID from the subject, checks the signature with that area's public key, then
 * loads the order and acts only if it is still unpaid. A paid trade is committed through the order
 * service. If that commit fails, a background thread waits and then refunds the full amount,
 * cancelling the order once the refund succeeds. A closed trade cancels the order. The plain text
 * written to the response is the acknowledgement Alipay reads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web.UI;
using System.IO;
using tordenia.Util;
using PageParser = tordenia.Util.PageParser;
using tordenia.CATone.Common;
using tordenia.CATone.WSProxy;
using tordenia.CATone.WSModel;
using tordenia.AlipayServices.Msg;
using tordenia.WXServices.Msg;
using tordenia.AlipayServices.AlipayF2FPay;
using System.Threading;
using Aop.Api.Util;


namespace tordenia.CATone.Web.Alipay
{
    /// <summary>
    /// AlipayTradeCreateNotify 的摘要说明
    /// 支持H5，电脑支付的回调通知功能
    /// </summary>
    public partial class AlipayTradeCreateNotify : System.Web.UI.Page
    {


        #region 页面加载
        /// <summary>
        /// Exceptions that escape ParseRequestInfo are only logged, and nothing more is written to
        /// the response.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                ParseRequestInfo();
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("支付宝支付结果通知中把请求内容解析成对象时出现错误。", ex);
            }

        }
        #endregion

        #region 处理请求
        /// <summary>
        /// Parses the notification, verifies it, and picks the handling from trade_status. It
        /// writes exactly one reply: "fail" straight away on a bad signature, otherwise respStr at
        /// the end.
        /// </summary>
        private void ParseRequestInfo()
        {
            // Every branch below assigns this before the final write, and the catch sets "fail".
            String respStr = null;
            try
            {
                //解析数据
                _pageParser = new PageParser(Context, PageContentType.Form);
                _pageParser.Parse();
                String out_trade_no = _pageParser.GetParameter("out_trade_no").ToString(); //商户订单号   order.OrderNo
                String trade_no = _pageParser.GetParameter("trade_no").ToString(); //支付宝交易号  order.TradeNo
                String trade_status = _pageParser.GetParameter("trade_status").ToString();
                String dt = _pageParser.GetParameter("subject").ToString();
                // The area ID is the subject text before the first hyphen, e.g. subject "12-xxx"
                // gives "12". With no hyphen, IndexOf returns -1, Substring throws, and the catch
                // answers "fail".
                string areaID = dt.Substring(0, dt.IndexOf("-", StringComparison.Ordinal));

                //车场分区
                AreaParamsModel areaParams = AppUtil.GetAreaFromCache(Convert.ToInt32(areaID));
                // The signature must be verified before the order is touched, so that unsigned
                // form posts cannot change order state.
                if (!VerifyNotifySign(areaParams, Convert.ToInt32(areaID)))
                {
                    Logger.GetRoot().Warn(string.Format("支付宝通知验签失败：{0},{1},{2}", out_trade_no, trade_no, trade_status));
                    Response.Write("fail");
                    return;
                }
                CAToneOrderWebService svc = ObjectFactory.GetWebService<CAToneOrderWebService>();
                //按订单号打开订单
                ResResult res = svc.GetOrder(Convert.ToInt32(areaID), out_trade_no);
                OrderModel payOrder = res.Data as OrderModel;
                // Only unpaid orders are processed. A missing or already-paid order still answers
                // "success", so a repeated notification is acknowledged without being applied
                // twice.
                if (payOrder != null && payOrder.Status == OrderStatus.未支付)
                {
                    payOrder.PayType = PayType.支付宝;

                    //处理返回的交易状态码
                    switch (trade_status)
                    {
                        // A finished trade and a successful trade are both treated as paid.
                        case "TRADE_FINISHED":
                        case "TRADE_SUCCESS":
                            {
                                payOrder.TradeNo = trade_no;
                                payOrder.TradeTime = DateTime.Now;

                                // The reply is "success" even when the commit below fails, because
                                // in that case the money is returned by the refund thread.
                                respStr = "success";
                                string result = CommitOrder(payOrder, areaParams);
                                // An empty result means the payment was saved. Any message means
                                // it was not, so a refund is started.
                                if (result != "")
                                {
                                    // The refund runs on its own thread so that the reply is not
                                    // held up by the refund's five-second wait and gateway call.
                                    ThreadStart threadStart = delegate
                                    {
                                        OrderRefund(payOrder, areaParams);
                                    };
                                    Thread thread = new Thread(threadStart);
                                    thread.Start();
                                }
                            }
                            break;
                        case "TRADE_CLOSED":
                            //如果支付失败，则立即将订单设置为失效订单
                            {
                                CancelOrder(payOrder);
                                respStr = "success";
                            }
                            break;
                        // An unrecognised status is echoed back as the reply instead of "success",
                        // and the order is left unchanged.
                        default:
                            {
                                Logger.GetRoot().Info(string.Format("未知的订单状态：{0},{1},{2}", out_trade_no, trade_no, trade_status));
                                respStr = trade_status;
                            }
                            break;
                    }
                }
                else
                {
                    respStr = "success";
                    Logger.GetRoot().Warn(string.Format("订单不存在或已支付成功：{0},{1},{2}", out_trade_no, trade_no, trade_status));
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("解析notify_data数据时出现错误：", ex);
                respStr = "fail";
            }
            Response.Write(respStr);
        }

        #endregion

        #region 处理服务器通知返回结果
        /// <summary>
        /// 处理支付成功后的缴费信息
        /// </summary>
        /// <param name="order">支付成功的订单</param>
        /// <param name="areaParams">车场参数</param>
        private string CommitOrder(OrderModel order, AreaParamsModel areaParams)
        {
            // Returns "" when the payment is recorded, or an error message otherwise. A non-empty
            // return makes the caller refund the order.
            string result = "";
            bool isSavedSuccess = false;
            int ParkUserID = 0;
            try
            {
                Logger.GetRoot().Info(string.Format("收到支付宝后台关于订单【{0}】支付成功的通知，正在向系统确认缴费......", order.OrderNo));
                //用户已成功支付，更新数据库
                CAToneOrderWebService svc = ObjectFactory.GetWebService<CAToneOrderWebService>();
                // Records the payment for the order in its area. Anything other than ErrorCode.OK
                // is treated as a failure, and its ErrMsg is returned.
                ResResult res = svc.PayOrder2(order.AreaID, order);
                if (res.ErrCode == ErrorCode.OK)
                {
                    // Log directory under the application root, with backslashes turned into
                    // forward slashes for the CSV path.
                    string strpath = Path.Combine(System.Web.HttpRuntime.AppDomainAppPath, "log");
                    strpath = strpath.Replace("\\", "/");

                    // One CSV file per day, named from DateUtil.ToShortText. The fields are passed
                    // in the same order as the header that WriteCvs writes.
                    WriteCvs(strpath + "/evsarex" + DateUtil.ToShortText(DateTime.Now) + ".csv", order.LicensePlate, order.OrderNo, order.Amount.ToString("F2"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "SuccessPay");
                    // This is set only after the CSV write. If WriteCvs throws, the flag stays
                    // false and the catch fills result, so the caller refunds.
                    isSavedSuccess = true;
                    Logger.GetRoot().Info(string.Format("完成了订单【{0}】的确认缴费。", order.OrderNo));
                }
                else
                {
                    result = res.ErrMsg;
                    Logger.GetRoot().Error(result);
                }
            }
            catch (Exception ex)
            {
                result = string.Format("更新订单[{0}]时出现错误。", order.OrderNo);
                Logger.GetRoot().Error(result, ex);
            }

            //支付成功
            if (isSavedSuccess && !string.IsNullOrEmpty(order.WorkStationNo) 
                && int.TryParse(order.WorkStationNo, out ParkUserID))
            {
                // Notifications are sent only after a saved payment, and only when WorkStationNo
                // parses as an integer. That integer is then used as the user ID.
                try
                {
                    // The free-leave minutes for the area are passed into the pay-success
                    // messages.
                    int minutes = AppUtil.GetFreeLeaveMinutes(areaParams.AreaID);
                    CAToneUserWebService userSvc = ObjectFactory.GetWebService<CAToneUserWebService>();
                    ResResult userRes = userSvc.GetUser(ParkUserID);
                    UserModel user = null;
                    if(userRes.Data != null)
                    {
                        user = userRes.Data as UserModel;
                    }
                    // Only these two charge types push messages. The other cases do nothing. The
                    // WeChat message needs the user's open ID and their opt-in, while the Alipay
                    // message is sent regardless.
                    switch (order.ChargeType)
                    {
                        case ChargeType.删除牌照绑定:
                            if(user != null && user.Config != null
                                && !String.IsNullOrEmpty(user.WxOpenID)
                                && user.Config.IsReceiveMsgInWx)
                            {
                                WXMsgUtil.SendPayTemplateMsg(order, areaParams, minutes);
                            }
                            AlipayMsgUtil.SendPayTemplateMsg(order, areaParams, minutes);
                            break;
                        case ChargeType.月卡扣费:
                            if (user != null && user.Config != null
                                   && !String.IsNullOrEmpty(user.WxOpenID)
                                   && user.Config.IsReceiveMsgInWx)
                            {
                                WXMsgUtil.SendMCardPayTemplateMsg(order, areaParams);
                            }
                            AlipayMsgUtil.SendMCardPayTemplateMsg(order, areaParams);
                            break;
                        case ChargeType.延时收费:
                            break;
                        case ChargeType.临时扣款:
                            break;
                        case ChargeType.降场扣费:
                            break;
                    }
                }
                catch (Exception ex)
                {
                    // A failure to notify is only logged. It does not change result, so it never
                    // triggers a refund.
                    Logger.GetRoot().Error(string.Format("向用户推送【{0}】订单缴费成功通知时出现错误。", order.OrderNo), ex);
                }
            }
            return result;
        }

        /// <summary>
        /// Cancels the order through the order service. Errors and service failures are logged and
        /// never rethrown, so the caller carries on.
        /// </summary>
        private void CancelOrder(OrderModel payOrder)
        {
            try
            {
                CAToneOrderWebService web = ObjectFactory.GetWebService<CAToneOrderWebService>();
                ResResult res = web.CancelOrder(payOrder.AreaID, "0", payOrder.OrderNo);
                if (res.ErrCode == ErrorCode.OK)
                {
                    Logger.GetRoot().Info("取消订单成功: " + payOrder.TradeNo + ":" + payOrder.OrderNo);
                }
                else
                {
                    Logger.GetRoot().Info("取消订单失败: " + payOrder.TradeNo + ":" + payOrder.OrderNo, new Exception(res.ErrMsg));
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("取消订单时出现错误: " + payOrder.OrderNo, ex);
            }
        }

        /// <summary>
        /// Runs on the background thread started after a failed commit. It refunds the order's full
        /// amount and cancels the order only when the refund succeeds.
        /// </summary>
        private void OrderRefund(OrderModel order, AreaParamsModel areaParams)
        {
            // Waits five seconds before asking for the refund.
            Thread.Sleep(5000);
            try
            {
                PaymentConfigModel aliConfig = areaParams.GetAlipayConfig();
                Logger.GetRoot().Info(string.Format("车场【{0}】订单【{1}】正在退款......", order.AreaID, order.OrderNo));
                // Key files are read from Alipay under the app root for area 0, and from
                // Alipay\<areaID> otherwise. For example, area 7 uses
                // Alipay\7\rsa_private_key.pem.
                IAlipayTradeService service = new AlipayTradeImpl("https://openapi.alipay.com/gateway.do", aliConfig.AlipayAppID,
                    string.Format("{0}Alipay{1}\\rsa_private_key.pem", System.Web.HttpRuntime.AppDomainAppPath.ToString(), order.AreaID == 0 ? "" : "\\" + order.AreaID),
                    string.Format("{0}Alipay{1}\\alipay_rsa_public_key.pem", System.Web.HttpRuntime.AppDomainAppPath.ToString(), order.AreaID == 0 ? "" : "\\" + order.AreaID),
                    aliConfig.AlipaySignType);
                AlipayTradeRefundContentBuilder builder = new AlipayTradeRefundContentBuilder();
                builder.out_trade_no = order.OrderNo;
                // The refund request number reuses the order number, so any repeated refund
                // request for the same order carries the same out_request_no.
                builder.out_request_no = order.OrderNo;
                builder.refund_amount = order.Amount.ToString("F2");
                builder.refund_reason = string.Format("停车缴费失败的退款");
                AlipayF2FRefundResult result = service.TradeRefund(builder);
                // FAILED and UNKNOWN are only logged with the gateway messages, and the order is
                // not cancelled.
                switch (result.Status)
                {
                    case ResultEnum.SUCCESS:
                        Logger.GetRoot().Info(string.Format("车场【{0}】订单【{1}】退款成功", order.AreaID, order.OrderNo));
                        //退款成功后取消订单
                        CancelOrder(order);
                        break;
                    case ResultEnum.FAILED:
                        Logger.GetRoot().Error(string.Format("车场【{0}】订单【{1}】退款失败：{2}", order.AreaID, order.OrderNo, result.response.Msg + ":" + result.response.SubMsg));
                        break;
                    case ResultEnum.UNKNOWN:
                        Logger.GetRoot().Error(string.Format("车场【{0}】订单【{1}】退款异常：{2}", order.AreaID, order.OrderNo, result.response.Msg + ":" + result.response.SubMsg));
                        break;
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("车场【{0}】订单【{1}】出现错误。", order.AreaID, order.OrderNo), ex);
            }

        }
        #endregion

        #region 私有成员
        /// <summary>
        /// Set by ParseRequestInfo on each request.
        /// </summary>
        private PageParser _pageParser = null;

        /// <summary>
        /// Builds the parameter map from every posted form field, skipping null keys. The charset
        /// defaults to utf-8 when none is posted. The check uses the area's Alipay public key file,
        /// laid out the same way as in OrderRefund, and the sign type from the area's Alipay
        /// config.
        /// </summary>
        private bool VerifyNotifySign(AreaParamsModel areaParams, int areaID)
        {
            Dictionary<string, string> parameters = new Dictionary<string, string>();
            foreach (string key in Request.Form.AllKeys)
            {
                if (key != null)
                {
                    parameters[key] = Request.Form[key];
                }
            }
            string charset = String.IsNullOrEmpty(Request.Form["charset"]) ? "utf-8" : Request.Form["charset"];
            string publicKeyPath = string.Format("{0}Alipay{1}\\alipay_rsa_public_key.pem", System.Web.HttpRuntime.AppDomainAppPath.ToString(), areaID == 0 ? "" : "\\" + areaID);
            return AlipaySignature.RSACheckV1(parameters, publicKeyPath, charset, areaParams.GetAlipayConfig().AlipaySignType, true);
        }

        /// <summary>
        /// Appends one comma-separated row to fileName. When the file does not exist yet, it is
        /// created first with a header row. The header and each data row end with a trailing comma.
        /// </summary>
        public void WriteCvs(string fileName, string licensePlate, string orderNo, string amount, string tradeTime, string tradeResult)
        {
            if (!System.IO.File.Exists(fileName))
            {
                System.IO.FileStream fileStream = new System.IO.FileStream(fileName, System.IO.FileMode.Create, System.IO.FileAccess.Write);
                System.IO.StreamWriter writer = new System.IO.StreamWriter(fileStream);
                StringBuilder builder = new StringBuilder();
                builder.Append("LicensePlate").Append(",").Append("OrderNo").Append(",").Append("Amount").Append(",").Append("TradeTime").Append(",").Append("TradeResult").Append(",");
                writer.WriteLine(builder);
                writer.Flush();
                writer.Close();
                fileStream.Close();
            }

            // Opened in append mode with Encoding.Default, so each call adds one line after any
            // rows already in the file.
            StreamWriter streamWriter = new System.IO.StreamWriter(fileName, true, Encoding.Default);
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append(licensePlate).Append(",").Append(orderNo).Append(",").Append(amount).Append(",").Append(tradeTime).Append(",").Append(tradeResult).Append(",");
            streamWriter.WriteLine(stringBuilder);
            streamWriter.Flush();
            streamWriter.Close();

        }

        #endregion

    }
}
