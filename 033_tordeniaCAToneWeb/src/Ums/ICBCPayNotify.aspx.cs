/*
 * Handles a bank aggregate-payment result callback. DoRequest checks the notification, looks up
 * the matching order, marks a waiting order paid and confirms it through the order web service. It
 * then returns a response whose ReturnCode is 0 for success, or -1 with the error message. A
 * missing order number or pay time throws before any lookup and outside the try, so that case
 * never yields a -1 response. Orders already past WaitingPay are only logged and still answered
 * with success, so a repeated notification does not pay twice.
 */
using tordenia.CATone.Common;
using tordenia.CATone.WSModel;
using tordenia.CATone.WSProxy;
using tordenia.Util;
using tordenia.UmsService;
using log4net;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using tordenia.UmsService.ICBC;

namespace tordenia.CATone.Web.Ums
{
    /// <summary>
    /// 工商银行行聚合支付回调登记
    /// </summary>
    public partial class ICBCPayNotify : ICBCCallbackPage
    {
        #region Private Methods

        private OrderModel _order = null;

        private PaymentConfigModel _paymentConfig = null;

        private AreaParamsModel _areaParams = null;

        /// <summary>
        /// Loads the area parameters once into the cached field, then resolves the IcbcPay payment
        /// configuration on every call; a missing area or configuration throws with the area id in
        /// the message.
        /// </summary>
        protected void GetAreaParams(int areaId)
        {
            if (_areaParams == null)
            {
                _areaParams = AppUtil.GetAreaFromCache(areaId);
            }
            if (_areaParams == null)
            {
                throw new Exception(string.Format("停车场【{0}】不存在", areaId));
            }
            //将应用Id一致的支付配置设置为当前系统配置的支付参数
            _paymentConfig = AppUtil.GetPaymentConfig(_areaParams, PayType.IcbcPay);
            if (_paymentConfig == null)
            {
                throw new Exception(string.Format("停车场【{0}】工商银行聚合支付配置不存在", areaId));
            }
        }

        #endregion

        protected override ICBCC2BNotifyResponse DoRequest()
        {
            ICBCC2BNotifyResponse r = new ICBCC2BNotifyResponse();
            if (!string.IsNullOrEmpty(IcbcNotifyRequest.OutTradeNo)
                && !string.IsNullOrEmpty(IcbcNotifyRequest.PayTime))
            {
                Logger.GetRoot().Info(string.Format("工商银行聚合支付结果通知:\r\n " +
                "订单号={0} \r\n " +
                "支付金额(分)={1} \r\n " +
                "平台交易流水号={2} \r\n " +
                "平台受理时间 ={3},AreaId = {4}",
                   IcbcNotifyRequest.OutTradeNo,
                   IcbcNotifyRequest.TotalAmt,
                   IcbcNotifyRequest.OrderId,
                   IcbcNotifyRequest.PayTime,AreaId));
            }
            else
            {
                Logger.GetRoot().Error(string.Format("工商银行聚合支付支付结果通知:支付失败 \r\n " +
                "订单号={0} \r\n " +
                "支付金额(分)={1} \r\n " +
                "平台交易流水号={2} \r\n " +
                "平台受理时间 ={3}",
               IcbcNotifyRequest.OutTradeNo,
               IcbcNotifyRequest.TotalAmt,
               IcbcNotifyRequest.OrderId,
               IcbcNotifyRequest.PayTime));
                throw new Exception("返回的订单号、支付完成时间为空");
            }

            CAToneOrderWebService service = ObjectFactory.GetWebService<CAToneOrderWebService>();
            //查询订单
            var result = service.GetOrder(AreaId, IcbcNotifyRequest.OutTradeNo);
            if (result.Data != null)
            {
                //获取订单信息
                _order = result.Data as OrderModel;
            }
            try
            {
                if (_order != null && _order.Status == OrderStatus.WaitingPay)
                {
                    _order.TradeTime = DateTime.Now;
                    // The order is set to SuccessPay here, and PayOrder2 then confirms it in the
                    // order service.
                    _order.Status = OrderStatus.SuccessPay;//缴费成功
                    _order.PayType = PayType.IcbcPay;
                    _order.TradeNo = IcbcNotifyRequest.OrderId;
                    // PayTime is expected as eight digits for year, month and day. The current
                    // hour, minute and second are appended to reach the fourteen characters of
                    // yyyyMMddHHmmss, so the stored time of day is the receipt time. Any other
                    // PayTime length makes ParseExact throw, which the catch turns into ReturnCode
                    // -1.
                    _order.TradeTime = DateTime.ParseExact(
                        $"{IcbcNotifyRequest.PayTime}{DateTime.Now.ToString("HHmmss")}",
                        "yyyyMMddHHmmss",
                        System.Globalization.CultureInfo.CurrentCulture,
                        System.Globalization.DateTimeStyles.None);
                    Logger.GetRoot().Info(string.Format("工商银行聚合支付支付结果通知，正在向系统确认缴费【{0}】......", _order.OrderNo));


                    CAToneOrderWebService orderservice = ObjectFactory.GetWebService<CAToneOrderWebService>();
                    var rs = orderservice.PayOrder2(_order.AreaID, _order);
                    // A nonzero ErrCode is rethrown so the catch below reports failure with the
                    // service's message.
                    if (rs.ErrCode != 0)
                    {
                        Logger.GetRoot().Error(string.Format("工商银行聚合支付支付结果通知，确认缴费【{0}】时出现错误：{1}。", _order.OrderNo, rs.ErrMsg));
                        throw new Exception(rs.ErrMsg);
                    }
                }
                else
                {
                    // An order that was not found also lands here; reading its OrderNo then
                    // throws, and the catch reports failure.
                    Logger.GetRoot().Warn(string.Format("工商银行聚合支付支付结果通知，已经处理:订单号={0}，状态={1}", _order.OrderNo, _order.Status));
                }
                r.ReturnCode = 0;
                r.ReturnMsg = "成功";
            }
            catch (Exception ex)
            {
                r.ReturnCode = -1;
                r.ReturnMsg = "失败" + ex.Message;
                Logger.GetRoot().Error(string.Format("工商银行聚合支付支付结果通知，更新订单[{0}]时出现错误。", IcbcNotifyRequest.OutTradeNo), ex);
            }
            return r;
        }
    }
}
