/*
 * Handles the bank's asynchronous C2B payment notification. GetCertPath derives the area from the
 * bank order number, loads that area's BocWalletScanCodePay config, and caches the area id and the
 * verify certificate path. DoRequest then updates the matching local order using the cached area
 * id, so it relies on GetCertPath having run earlier in the same request. Only orders that are
 * still unpaid are changed.
 */
using System;
using tordenia.CATone.Common;
using tordenia.CATone.WSModel;
using tordenia.CATone.WSProxy;
using tordenia.UmsService.Boc;
using tordenia.Util;

namespace tordenia.CATone.Web.Ums
{
    /// <summary>
    /// 银行系统C2B产品支付结果通知页面(异步)
    /// </summary>
    public class BocC2BPayNotify : BocC2BPayNotifyPage
    {
        private string _verifyCertPath = null;
        private int _areaId = 0;
        private PaymentConfigModel _paymentConfig = null;
        private AreaParamsModel _areaParams = null;
       
        /// <summary>
        /// The area parameters are cached after the first lookup, but the payment config is fetched
        /// again on every call. A missing area or config throws.
        /// </summary>
        protected void GetAreaParams(int areaId)
        {
            if (_areaParams == null)
                _areaParams = AppUtil.GetAreaFromCache(areaId);

            if (_areaParams == null)
                throw new Exception(string.Format("停车场【{0}】不存在", areaId));
            _paymentConfig = AppUtil.GetPaymentConfig(_areaParams, PayType.BocWalletScanCodePay);
            if (_paymentConfig == null)
                throw new Exception(string.Format("停车场【{0}】中国银行支付配置不存在", areaId));

        }
        protected override string GetCertPath(string merchantNo, string bocOrderNo)
        {
            #region

            // Once a non-empty path is cached, later calls skip the area lookup.
            if (!string.IsNullOrEmpty(_verifyCertPath))
                return _verifyCertPath;

            _areaId = BocTradeUtil.GetAreaIdFromBocOrderNo(bocOrderNo);
            GetAreaParams(_areaId);
            _verifyCertPath = _paymentConfig.BocVerifyCertPath;

            return _verifyCertPath;
            #endregion
        }
        protected override bool DoRequest()
        {
            #region
            // _areaId is the value set by GetCertPath and stays 0 if that method has not run.
            UpdateOrderStatus(_areaId);
            return true;
            #endregion
        }
        /// <summary>
        /// 更新订单状态
        /// </summary>
        /// <param name="areaId"></param>
        protected void UpdateOrderStatus(int areaId)
        {
            #region

            // Usually already filled by GetAreaParams; it is loaded here only if it is still null.
            if (_areaParams == null)
                _areaParams = AppUtil.GetAreaFromCache(areaId);

            if (_areaParams == null)
                throw new Exception(string.Format("停车场【{0}】不存在", areaId));

            try
            {
                //商户订单号
                string orderNo = BocTradeUtil.GetLocalOrderNoFromBocOrderNo(BocRequest.MerchantNo, BocRequest.OrderNo);

                // 获取数据库中的订单数据
                CAToneOrderWebService ws = ObjectFactory.GetWebService<CAToneOrderWebService>();
                ResResult result = ws.GetOrder(_areaParams.AreaID, orderNo);
                if (result.Data == null)
                    throw new Exception("订单不存在。");
                OrderModel order = result.Data as OrderModel;

                // Orders that are not in NotPay are skipped, so a repeated notification for a
                // settled order changes nothing.
                if (order.Status == OrderStatus.NotPay)
                {
                    // 更新订单：1-成功支付
                    order.TradeNo = BocRequest.OrderSeq;
                    order.TradeTime = DateUtil.FromLongText(this.BocRequest.PayTime);
                    order.PayType = PayType.BocWalletScanCodePay;
                    //成功时order_status返回为1，订单失败时order_status返回为5。中国银行返回的是这两个代码。
                    if (BocRequest.OrderStatus == "1")
                    {
                        Logger.GetRoot().Info(string.Format("中国银行支付结果通知，正在向系统确认缴费【{0}】......", BocRequest.OrderNo));
                        order.Status = OrderStatus.OK;
                        result = ws.PayOrder2(areaId, order);
                        // A non-zero ErrCode from either service call is only logged and does not
                        // throw, so DoRequest still returns true.
                        if (result.ErrCode == 0)
                            Logger.GetRoot().Info(string.Format("中国银行支付结果通知，完成了订单【{0}】的确认缴费。", BocRequest.OrderNo));
                        else
                            Logger.GetRoot().Error(string.Format("中国银行支付结果通知，确认缴费【{0}】时出现错误：{1}。", BocRequest.OrderNo, result.ErrMsg));
                    }
                    else if (BocRequest.OrderStatus == "5")
                    {
                        Logger.GetRoot().Info(string.Format("中国银行支付结果通知，正在更新支付失败的订单信息【{0}】......", BocRequest.OrderNo));
                        order.Status = OrderStatus.StatusError;
                        result = ws.UpdateOrder(order);
                        if (result.ErrCode == 0)
                            Logger.GetRoot().Info(string.Format("中国银行支付结果通知，已更新支付失败的订单信息【{0}】。", BocRequest.OrderNo));
                        else
                            Logger.GetRoot().Error(string.Format("中国银行支付结果通知，更新支付失败的订单信息【{0}】时出现错误：{1}。", BocRequest.OrderNo, result.ErrMsg));
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("中国银行支付结果通知【MerchantNo={0},ParkID={1},OrderNo={2}】时出现错误。", BocRequest.MerchantNo, areaId, BocRequest.OrderNo), ex);
                // Rethrows after logging, so the failure reaches the base page instead of
                // DoRequest returning true.
                throw;
            }
            #endregion
        }
    }

}
