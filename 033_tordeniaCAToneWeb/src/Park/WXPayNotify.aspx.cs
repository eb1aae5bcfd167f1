/*
 * Receives WeChat Pay result notifications, matches each one to a stored order, marks it paid
 * through the order web service and then sends paid-order template messages. Page_Load hands the
 * request to ResultNotify, which asks for merchant credentials through
 * UpdateMerchantInfoEventHandler and passes the parsed data back through ResultNotifyProcessed.
 * The text returned by SaveOrder is stored in the event's Error. The WxPayData overload converts
 * the key/value notice into a PayNotifyModel for the shared SaveOrder, which WXPayNotifyV3 reuses
 * together with SaveRefund. The _areaParams field carries the car park settings between the
 * merchant lookup and message sending within one request.
 */
using tordenia.CATone.Common;
using tordenia.CATone.WSModel;
using tordenia.CATone.WSProxy;
using tordenia.WXServices;
using tordenia.WXServices.Msg;
using tordenia.WXServices.WXPay;
using tordenia.WXServices.WXPayV3;
using tordenia.Util;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using tordenia.AlipayServices.Msg;

namespace tordenia.CATone.Web.Park
{
    public partial class WXPayNotify : System.Web.UI.Page
    {
        /// <summary>
        /// Filled by whichever of the merchant-info handler or SaveOrder runs first and reused by
        /// the other. Each request gets a new page instance, so the value is not shared between
        /// notifications.
        /// </summary>
        private AreaParamsModel _areaParams = null;

        protected virtual void Page_Load(object sender, EventArgs e)
        {
            // Both handlers are attached before ProcessNotify, because the notifier raises them
            // while it processes the request.
            ResultNotify resultNotify = new ResultNotify(this);
            resultNotify.UpdateMerchantInfoEventHandler += ResultNotify_UpdateMerchantInfoEventHandler;
            resultNotify.ResultNotifyProcessed += new EventHandler<ResultNotifyProcessedEventArgs>(ResultNotify_OnResultNotifyProcessed);
            resultNotify.ProcessNotify();
        }

        private void ResultNotify_OnResultNotifyProcessed(object sender, ResultNotifyProcessedEventArgs e)
        {
            // SaveOrder returns an empty string when nothing failed and an error text otherwise;
            // that text is what the notifier receives.
            e.Error = SaveOrder(e.NotifyData);
        }

        private void ResultNotify_UpdateMerchantInfoEventHandler(object sender, ResultNotifyProcessedEventArgs e)
        {
            ResultNotify resultNotify = sender as ResultNotify;

            if (_areaParams == null)
            {
                _areaParams = AppUtil.GetAreaFromCache(e.NotifyData.AreaID);
            }

            PaymentConfigModel paymentConfig = AppUtil.GetPaymentConfig(_areaParams, PayType.微信支付);

            // Credentials are filled only for an existing, enabled configuration that has a
            // PartnerID. Otherwise MerchantInfo is left exactly as the notifier created it.
            if (paymentConfig != null && paymentConfig.IsEnabled && !string.IsNullOrEmpty(paymentConfig.PartnerID))
            {
                resultNotify.MerchantInfo.AreaID = paymentConfig.AreaID;

                // ServiceAppID is taken from the PublicRsaKey setting, and only when that setting
                // is non-empty.
                if (!String.IsNullOrEmpty(paymentConfig.PublicRsaKey))
                {
                    resultNotify.MerchantInfo.ServiceAppID = paymentConfig.PublicRsaKey;
                }

                // When Option4 is set it becomes SubPartner and Option6 is cast to the merchant
                // mode; without Option4 neither field is touched.
                if (!String.IsNullOrEmpty(paymentConfig.Option4))
                {
                    resultNotify.MerchantInfo.MerchantMode = (WXMerchantMode)paymentConfig.Option6;
                    resultNotify.MerchantInfo.SubPartner = paymentConfig.Option4;
                }

                resultNotify.MerchantInfo.Partner = paymentConfig.PartnerID;
                resultNotify.MerchantInfo.PartnerKey = paymentConfig.PartnerKey;
            }
        }

        /// <summary>
        /// Returns an empty string when the order was saved or had already been handled, and an
        /// error text otherwise. Regular payments need an order still in 等待缴费 and are confirmed
        /// through PayOrder2. No-password payments need an order with no TradeNo yet and are saved
        /// through UpdateOrder. Any other case, including an order that was not found, is logged as
        /// already processed and returns only a lookup error if one occurred.
        /// </summary>
        protected string SaveOrder(int areaId, PayNotifyModel notifyData, bool isNoPswPay)
        {
            bool isSuccess = false;
            string error = string.Empty;

            OrderModel order = null;
            CAToneOrderWebService ows = null;
            CAToneUserWebService uws = null;

            UserModel user = null;

            Logger.GetRoot().Debug(string.Format("收到微信后台支付结果通知:\r\n 订单号={0}\r\n 付款银行={1} 微信支付订单号={2}\r\n 支付金额(分)={3}\r\n 平台折扣={4}\r\n 支付完成时间={5}\r\n",
                notifyData.out_trade_no, notifyData.bank_type, notifyData.transaction_id, notifyData.amount.total, notifyData.amount.discount_total, notifyData.success_time));

            try
            {
                ows = ObjectFactory.GetWebService<CAToneOrderWebService>();
                // The order is looked up by car park and by the merchant order number sent in the
                // notice.
                ResResult res = ows.GetOrder(areaId, notifyData.out_trade_no);
                if (res.Data != null)
                {
                    order = res.Data as OrderModel;
                }
            }
            catch (Exception ex)
            {
                error = string.Format("查询订单[{0}]时出现错误。", notifyData.out_trade_no);
                Logger.GetRoot().Error(error, ex);
            }

            #region 更新订单

            try
            {
                uws = ObjectFactory.GetWebService<CAToneUserWebService>();

                // The status check turns repeated notifications for an already paid order into the
                // already-processed branch instead of a second confirmation.
                if (!isNoPswPay && order != null && order.Status == OrderStatus.等待缴费)
                {
                    order.TradeNo = notifyData.transaction_id;
                    // amount.total is in fen, and the decimal division converts it to yuan, for
                    // example 1250 becomes 12.50.
                    order.Amount = ((decimal)notifyData.amount.total) / 100;
                    order.TradeTime = DateUtil.FromLongText(notifyData.success_time);
                    order.Status = OrderStatus.缴费成功;
                    order.PayType = PayType.微信支付;

                    // 工作站编号
                    if (string.IsNullOrEmpty(order.WorkStationNo))
                    {
                        user = GetUserByOpenID(notifyData.payer.openid);

                        if (user != null)
                        {
                            order.WorkStationNo = user.UserID.ToString();
                        }
                    }

                    Logger.GetRoot().Info(string.Format("收到微信后台关于订单【{0}】支付成功的通知，正在向系统确认缴费......【{0}】", order.OrderNo));

                    ows = ObjectFactory.GetWebService<CAToneOrderWebService>();
                    ResResult ret = ows.PayOrder2(order.AreaID, order);
                    if (ret.ErrCode == 0)
                    {
                        isSuccess = true;
                    }
                    else
                    {
                        error = ret.ErrMsg;
                    }

                    Logger.GetRoot().Info(string.Format("在微信后台支付结果通知中，完成了订单【{0}】的确认缴费：{1}", order.OrderNo, isSuccess));
                }
                else if (isNoPswPay && order != null && string.IsNullOrEmpty(order.TradeNo))
                {
                    order.TradeNo = notifyData.transaction_id;
                    order.Amount = ((decimal)notifyData.amount.total) / 100;
                    order.TradeTime = DateUtil.FromLongText(notifyData.success_time);
                    order.Status = OrderStatus.缴费成功;
                    order.PayType = PayType.微信无感支付;

                    // 工作站编号
                    user = GetUserByOpenID(notifyData.payer.openid);

                    if (user != null)
                    {
                        order.WorkStationNo = user.UserID.ToString();
                    }

                    Logger.GetRoot().Info(string.Format("收到微信后台关于订单【{0}】无感支付成功的通知，正在更新订单信息......【{1}】",
                        order.OrderNo, notifyData.transaction_id));

                    ows = ObjectFactory.GetWebService<CAToneOrderWebService>();
                    ResResult ret = ows.UpdateOrder(order);
                    if (ret.ErrCode == 0)
                    {
                        isSuccess = true;
                    }
                    else
                    {
                        error = ret.ErrMsg;
                    }

                    Logger.GetRoot().Info(string.Format("在微信后台支付结果通知中，完成了无感支付订单【{0}】的更新：{1}", order.OrderNo, isSuccess));
                }
                else
                {
                    Logger.GetRoot().Info(string.Format("微信后台支付结果通知的订单【{0}】已经处理。", notifyData.out_trade_no));
                }
            }
            catch (Exception ex)
            {
                error = string.Format("在微信后台支付结果通知中，更新订单【{0}】时出现错误。", notifyData.out_trade_no);
                Logger.GetRoot().Error(error, ex);
            }
            #endregion

            #region 发送模板消息

            // Messages go out only after a successful save. Errors while sending are logged and do
            // not change the returned error.
            if (isSuccess)
            {
                try
                {
                    if (_areaParams == null)
                    {
                        _areaParams = AppUtil.GetAreaFromCache(areaId);
                    }

                    int freeMinutes = AppUtil.GetFreeLeaveMinutes(areaId);

                    WXMsgUtil.SendPayTemplateMsg(order, _areaParams, freeMinutes);

                    // On the regular path without a user found by openid, the user is loaded by
                    // WorkStationNo, which must hold a numeric user ID. Otherwise int.Parse throws
                    // after the WeChat message has already been sent, and the catch below logs it.
                    if (!isNoPswPay && user == null)
                    {
                        ResResult ret = uws.GetUser(int.Parse(order.WorkStationNo));
                        if (ret.Data != null)
                        {
                            user = ret.Data as UserModel;
                        }
                    }

                    // The Alipay copy of the message is sent only when a user is known and has
                    // opted to receive messages in Alipay.
                    if (user != null && user.Config.IsReceiveMsgInAlipay)
                    {
                        AlipayMsgUtil.SendPayTemplateMsg(order, _areaParams, freeMinutes);
                    }
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error(string.Format("在微信后台支付结果通知中，向用户推送【{0}】订单缴费成功通知时出现错误。", notifyData.out_trade_no), ex);
                }
            }
            #endregion

            return error;
        }

        /// <summary>
        /// Maps the key/value notice onto the shared model; openid is copied only when present.
        /// </summary>
        protected string SaveOrder(WxPayData notifyData)
        {
            PayNotifyModel notifyInfo = new PayNotifyModel();
            notifyInfo.amount = new PayNotifyAmount();
            notifyInfo.payer = new PayNotifyPayer();

            notifyInfo.bank_type = notifyData.GetValue("bank_type").ToString();

            //尝试获取订单信息
            notifyInfo.out_trade_no = notifyData.GetValue("out_trade_no").ToString();

            // 单号
            notifyInfo.transaction_id = notifyData.GetValue("transaction_id").ToString();
            notifyInfo.amount.total = int.Parse(notifyData.GetValue("total_fee").ToString());
            notifyInfo.amount.payer_total = int.Parse(notifyData.GetValue("cash_fee").ToString());
            // The discount is the amount the payer did not cover: total_fee 1000 with cash_fee 800
            // gives discount_total 200.
            notifyInfo.amount.discount_total = notifyInfo.amount.total - notifyInfo.amount.payer_total;

            // time_end is kept as text and later parsed by DateUtil.FromLongText inside SaveOrder.
            notifyInfo.success_time = notifyData.GetValue("time_end").ToString();

            if (notifyData.IsSet("openid"))
            {
                notifyInfo.payer.openid = notifyData.GetValue("openid").ToString();
            }

            // Both the car park ID and the no-password flag come from the WxPayData object rather
            // than from the notice fields.
            return SaveOrder(notifyData.AreaID, notifyInfo, notifyData.IsNoPswPay);
        }

        /// <summary>
        /// Records a refund result on the matching refund record, looked up by merchant order
        /// number. It returns an empty string on success or when the record is missing or already
        /// refunded, and an error text otherwise.
        /// </summary>
        protected string SaveRefund(WxNoPswRefundNotifyV3Model notifyData)
        {
            // The amounts arrive in fen and are converted to yuan as doubles, for example refund
            // 350 becomes 3.5.
            double orderAmount = notifyData.amount.payer_total / 100.0;
            double refundAmount = notifyData.amount.refund / 100.0;
            double payerRefundAmount = notifyData.amount.payer_refund / 100.0;
            string refundStatus = notifyData.refund_status;
            string successTime = notifyData.success_time;

            Logger.GetRoot().Info(string.Format(@"微信后台通知的退款结果:\r\n 订单号={0}\r\n 微信订单号={1}\r\n商户退款单号={2}\r\n 
                            微信退款单号={3}\r\n 订单总金额(元)={4}\r\n 申请退款金额={5}\r\n 退款金额={6}\r\n
                            退款状态={7}\r\n 退款成功时间={8}",
            notifyData.out_trade_no, notifyData.transaction_id, notifyData.out_refund_no,
            notifyData.refund_id, orderAmount, refundAmount, payerRefundAmount, refundStatus, successTime));

            CAToneOrderWebService ows = ObjectFactory.GetWebService<CAToneOrderWebService>();
            RefundOrderModel ro = null;
            string error = string.Empty;

            try
            {
                ResResult res = ows.GetRefundOrderByOrderNo(notifyData.out_trade_no);
                if (res.Data != null)
                {
                    ro = res.Data as RefundOrderModel;
                }
            }
            catch (Exception ex)
            {
                error = string.Format("查询退款记录[{0}]时出现错误。", notifyData.out_trade_no);
                Logger.GetRoot().Error(error, ex);
            }

            try
            {
                // A record already marked 退款成功 is skipped, so repeated notifications do not update
                // it again.
                if (ro != null && ro.Status != OrderStatus.退款成功)
                {
                    ro.RefundNo = notifyData.out_refund_no;
                    ro.RefundId = notifyData.refund_id;
                    ro.OrderNo = notifyData.out_trade_no;
                    // RefundFee stores the requested refund amount, not payer_refund.
                    ro.RefundFee = refundAmount;

                    // The status starts as 退款失败 and changes only for SUCCESS. ABNORMAL and CLOSED
                    // only set Code and Msg, and any other status leaves Code and Msg unchanged.
                    OrderStatus refundOrderStatus = OrderStatus.退款失败;

                    // The comparisons use ToUpper, so the status text matches regardless of case.
                    if (refundStatus.ToUpper() == "SUCCESS")
                    {
                        refundOrderStatus = OrderStatus.退款成功;
                        ro.Code = refundStatus;
                        ro.Msg = "退款成功";
                    }
                    else if (refundStatus.ToUpper() == "ABNORMAL")
                    {
                        ro.Code = refundStatus;
                        ro.Msg = "退款异常";
                    }
                    else if (refundStatus.ToUpper() == "CLOSED")
                    {
                        ro.Code = refundStatus;
                        ro.Msg = "退款关闭";
                    }

                    ro.Status = refundOrderStatus;
                    ro.SuccessTtime = successTime;
                    ro.RDateTime = DateTime.Now;

                    ResResult res = ows.UpdateRefundOrder(ro);

                    if (res.ErrCode == 0)
                    {
                        Logger.GetRoot().Debug(string.Format("确认退款记录【{0}】成功。", notifyData.out_refund_no));
                    }
                    else
                    {
                        error = res.ErrMsg;
                        Logger.GetRoot().Debug(string.Format("确认退款记录【{0}】失败。", res.ErrMsg));
                    }
                }
                else
                {
                    Logger.GetRoot().Debug(string.Format("微信后台通知已经处理退款:退款号={0}", notifyData.out_refund_no));
                }
            }
            catch (Exception ex)
            {
                error = string.Format("更新退款记录[{0}]时出现错误。", notifyData.out_refund_no);
                Logger.GetRoot().Error(error, ex);
            }

            return error;
        }

        /// <summary>
        /// Returns null both when no user matches the openid and when the web service call throws,
        /// so callers treat the two cases alike.
        /// </summary>
        private UserModel GetUserByOpenID(string openid)
        {
            UserModel user = null;

            try
            {
                CAToneUserWebService uws = ObjectFactory.GetWebService<CAToneUserWebService>();
                ResResult res = uws.GetUserByWxOpenId(openid);
                if (res.Data != null)
                {
                    user = res.Data as UserModel;
                }
            }
            catch (Exception)
            {
            }

            return user;
        }
    }
}
