/*
 * Handles payment notifications for the SwiftpassScanPay type. GetPlatPublicKey resolves the area
 * for _areaId and returns its payment config's PaySysPublicKey, and DoRequest updates the order
 * named in SwiftpassRequest. Both methods share the area cached in _areaParams, and _notifyHandled
 * carries the outcome from UpdateOrderStatus back to DoRequest. Only unpaid orders change: a
 * success status confirms payment through PayOrder2, and any other status cancels the order.
 */
using tordenia.CATone.Common;
using tordenia.CATone.WSModel;
using tordenia.CATone.WSProxy;
using tordenia.UmsService.Swiftpass;
using tordenia.Util;
using System;

namespace tordenia.CATone.Web.Ums
{
    /// <summary>
    /// 支付通知
    /// </summary>
    public class SwiftpassC2BPayNotify : SwiftpassC2BPayNotifyPage
    {
        private PaymentConfigModel _paymentConfig = null;
        private AreaParamsModel _areaParams = null;
        /// <summary>
        /// Starts true and is cleared only when PayOrder2 reports an error or the update throws. A
        /// failed cancel update, or an order that is not unpaid, leaves it true.
        /// </summary>
        private bool _notifyHandled = true;

        /// <summary>
        /// Loads the area once per page instance but looks up the payment config on every call. A
        /// missing area or a missing config throws.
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

            _paymentConfig = AppUtil.GetPaymentConfig(_areaParams, PayType.SwiftpassScanPay);

            if (_paymentConfig == null)
            {
                throw new Exception(string.Format("停车场【{0}】威富通扫码支付配置不存在", areaId));
            }
        }

        /// <summary>
        /// 获取平台公钥
        /// </summary>
        /// <returns></returns>
        protected override string GetPlatPublicKey()
        {
            GetAreaParams(_areaId);
            return _paymentConfig.PaySysPublicKey;
        }

        /// <summary>
        /// 执行请求。
        /// </summary>
        /// <returns></returns>
        protected override bool DoRequest()
        {
            UpdateOrderStatus(_areaId);

            return _notifyHandled;
        }

        protected void UpdateOrderStatus(int areaId)
        {
            // Reuses the area already loaded by GetPlatPublicKey when there is one. An unknown
            // area throws here, outside the try, so that exception leaves DoRequest instead of
            // being logged.
            if (_areaParams == null)
            {
                _areaParams = AppUtil.GetAreaFromCache(areaId);
            }

            if (_areaParams == null)
            {
                throw new Exception(string.Format("停车场【{0}】不存在", areaId));
            }

            try
            {
                CAToneOrderWebService orderService = ObjectFactory.GetWebService<CAToneOrderWebService>();

                // The lookup uses the cached area's AreaID, while PayOrder2 below receives the
                // areaId argument.
                ResResult result = orderService.GetOrder(_areaParams.AreaID, SwiftpassRequest.OrderNo);

                if (result.Data == null)
                {
                    throw new Exception("订单不存在。");
                }

                OrderModel order = result.Data as OrderModel;

                // Orders in any other status are left untouched, so a repeated notice changes
                // nothing and is still reported as handled.
                if (order.Status == OrderStatus.UnPaid)
                {
                    order.TradeNo = SwiftpassRequest.TransactionID;
                    // PayTime is converted with DateUtil.FromLongText, and a value it cannot
                    // convert throws into the catch below.
                    order.TradeTime = DateUtil.FromLongText(SwiftpassRequest.PayTime);
                    order.PayType = PayType.SwiftpassScanPay;

                    if (SwiftpassRequest.OrderStatus == "0")       //支付成功后更新缴费状态
                    {
                        Logger.GetRoot().Info(string.Format("威富通扫码支付结果通知，正在向系统确认缴费【{0}】......", SwiftpassRequest.OrderNo));

                        // On success the order is set to Valid, and TradeNo, TradeTime and PayType
                        // are already filled, before PayOrder2 confirms the payment.
                        order.Status = OrderStatus.Valid;

                        result = orderService.PayOrder2(areaId, order);                                        //确认缴费(更新订单和捎票)

                        if (result.ErrCode == 0)
                        {
                            Logger.GetRoot().Info(string.Format("威富通扫码支付结果通知，完成了订单【{0}】的确认缴费。", SwiftpassRequest.OrderNo));
                        }
                        else
                        {
                            Logger.GetRoot().Error(string.Format("威富通扫码支付结果通知，确认缴费【{0}】时出现错误：{1}。", SwiftpassRequest.OrderNo, result.ErrMsg));
                            _notifyHandled = false;
                        }
                    }
                    else                                            //其他做失败处理
                    {
                        Logger.GetRoot().Info(string.Format("威富通扫码支付结果通知，正在更新支付失败的订单信息【{0}】......", SwiftpassRequest.OrderNo));

                        // Any status other than "0", for example "1", cancels the order. The
                        // cancelled order keeps the trade number, time and pay type set above, and
                        // is saved with UpdateOrder.
                        order.Status = OrderStatus.PaymentCanceled;     //支付失败后修改订单

                        result = orderService.UpdateOrder(order);      //修改订单

                        if (result.ErrCode == 0)
                        {
                            Logger.GetRoot().Info(string.Format("威富通扫码支付结果通知，已更新支付失败的订单信息【{0}】。", SwiftpassRequest.OrderNo));
                        }
                        else
                        {
                            Logger.GetRoot().Error(string.Format("威富通扫码支付结果通知，更新支付失败的订单信息【{0}】时出现错误：{1}。", SwiftpassRequest.OrderNo, result.ErrMsg));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure in the lookup or the update is logged with merchant, area and order,
                // and reported back through _notifyHandled as not handled.
                Logger.GetRoot().Error(string.Format("威富通扫码支付结果通知【MerchantNo={0},ParkID={1},OrderNo={2}】时出现错误。", SwiftpassRequest.MerchantNo, areaId, SwiftpassRequest.OrderNo), ex);
                _notifyHandled = false;
            }
        }
    }
}
