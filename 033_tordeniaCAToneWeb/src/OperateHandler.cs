using System;
using tordenia.AlipayServices;
using tordenia.AlipayServices.AlipayF2FPay;
using tordenia.CATone.Common;
using tordenia.CATone.WSModel;
using tordenia.CATone.WSProxy;
using tordenia.Util;
using tordenia.WXServices.WXPayV3;
using Newtonsoft.Json.Linq;
using tordenia.os.Util.CaCenter;

namespace tordenia.CATone.Web
{
    /// <summary>
    /// Operations the site does for park clients (CatClientService) and park servers (the API proxy)
    /// </summary>
    public static class OperateHandler
    {
        /// <summary>
        /// Refunds a paid order in full through the payment service that took it (WeChat Pay or Alipay) and marks the
        /// order refunded. forced also refunds an order whose earlier refund failed. refundSource (the WeChat funds
        /// account) goes nowhere: the refund request has no field for it.
        /// </summary>
        public static ResResult UnifiedRefund(AreaParamsModel area, string orderNo, string refundSource, string refundDesc, int userId, bool forced)
        {
            if (area == null)
                return new ResResult(ErrorMessages.ERR_NORMAL, "无效的分区");
            OrderModel order = OrderUtil.GetOrder(area.AreaID, orderNo).Data as OrderModel;
            if (order == null)
                return new ResResult(ErrorMessages.ERR_INVALID_ORDER_NO, "订单不存在");
            if (order.Status != OrderStatus.SuccessPay && !(forced && order.Status == OrderStatus.RefundFail))
                return new ResResult(ErrorMessages.ERR_NORMAL, "订单未缴费，不能退款");
            string refundNo = OrderUtil.GetOrderSeqNo();
            bool refunded;
            string errMsg = null;
            switch (order.PayType)
            {
                case PayType.WXPay:
                case PayType.WXPayNoPsw:
                case PayType.WxMini:
                    int fee = (int)(order.Amount * 100);
                    RefundResponse wx = WxPayApiV3.Refunds(new RefundRequest
                    {
                        out_trade_no = order.OrderNo,
                        out_refund_no = refundNo,
                        reason = refundDesc,
                        amount = new AmountRefund { refund = fee, total = fee, currency = "CNY" }
                    });
                    refunded = wx != null && (wx.status == "SUCCESS" || wx.status == "PROCESSING");
                    errMsg = wx == null ? "微信退款无应答" : wx.status;
                    break;
                case PayType.AliPay:
                    AlipayF2FRefundResult ali = AlipayPayUtil.Refund(area, refundNo, order.TradeNo, order.OrderNo,
                        order.Amount.ToString("0.00"), refundDesc, userId);
                    refunded = ali.Status == ResultEnum.SUCCESS;
                    errMsg = ali.response == null ? "支付宝退款失败" : ali.response.Msg + ":" + ali.response.SubMsg;
                    break;
                default:
                    return new ResResult(ErrorMessages.ERR_NORMAL, "该支付方式不支持统一退款");
            }
            order.Status = refunded ? OrderStatus.RefundSuccess : OrderStatus.RefundFail;
            ObjectFactory.GetWebService<CAToneOrderWebService>().UpdateOrder(order);
            Logger.GetRoot().Info($"订单【{area.AreaID},{orderNo}】退款{(refunded ? "成功" : "失败")}：{refundDesc}");
            return refunded ? new ResResult(ErrorMessages.ERR_SUCCESS, refundNo) : new ResResult(ErrorMessages.ERR_NORMAL, errMsg);
        }

        /// <summary>
        /// A booking the park's approval platform (the booking config's other approver) has decided on comes back here
        /// with the fields the cloud sent it (licensePlate, startTime, endTime, timeInterval, person...); it is added as
        /// the park's booking order, approved when approvalResult is "1", refused otherwise, and not sent for approval again
        /// </summary>
        public static JObject AddBookingOrder(JObject value)
        {
            JToken data = value["data"] ?? value;
            BookingOrderModel order = new BookingOrderModel
            {
                AreaID = value["parkId"].ToObject<int>(),
                Type = BookingOrderType.ParkBooking,
                Credential = (string)data["licensePlate"],
                StartTime = DateTime.Parse((string)data["startTime"]),
                EndTime = DateTime.Parse((string)data["endTime"]),
                TimeInterval = (string)data["timeInterval"],
                BookingPerson = (string)data["personName"],
                BookingPersonTel = (string)data["personTel"],
                CertificateType = (string)data["identityType"],
                CertificateNo = (string)data["identityNo"],
                PersonPhotoType = (string)data["photoType"],
                PersonOpenID = (string)data["openId"],
                VisitReason = (string)data["visitReason"],
                Validity = "1".Equals((string)data["validity"]),
                NeedLock = "1".Equals((string)data["needLock"]),
                ControllerNo = (string)data["controllerNo"],
                Status = "1".Equals((string)data["approvalResult"]) ? BookingOrderStatus.Valid : BookingOrderStatus.Refuse
            };
            ResResult res = ObjectFactory.GetWebService<CAToneBookingWebService>().AddBookingOrderModel(order, 1);
            return new ResJsonPacket(res.ErrCode == 0, res.ErrCode == 0 ? 200 : 500, res.ErrMsg).ToJObject();
        }

        /// <summary>
        /// The approval platform's decision on a guest order (autoID, orderStatus) confirms that order
        /// </summary>
        public static JObject ApproveGuestResult(JObject value)
        {
            JToken data = value["data"] ?? value;
            ResResult res = ObjectFactory.GetWebService<CAToneGuestWebService>().ConfirmGuestOrder(0, data["autoID"].ToObject<long>(), data["orderStatus"].ToObject<int>());
            return new ResJsonPacket(res.ErrCode == 0, res.ErrCode == 0 ? 200 : 500, res.ErrMsg).ToJObject();
        }
    }
}
