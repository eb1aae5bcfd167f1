/*
 * Receives the bank's asynchronous payment-result notification and applies it to the matching
 * order. GetCertPath turns an order number into an area, loads that area's CmbBank payment
 * settings, and caches the public RSA key for this page instance. DoRequest reads the area ID and
 * trade number from OutNo, then loads the order. It confirms the order only while it is still
 * Pending. It writes "notify_success" unless an exception was caught.
 */
namespace tordenia.CATone.Web.Ums
{
    using tordenia.CATone.Common;
    using tordenia.CATone.WSModel;
    using tordenia.CATone.WSProxy;
    using tordenia.Util;
    using tordenia.UmsService.Cmb;
    using log4net;
    using System;

    /// <summary>
    /// 招商银行扫码支付结果异步通知WebForm
    /// 该通知页接收招商银行返回的支付结果通知，实现支付成功后系统内部的逻辑操作。
    /// </summary>
    public class CmbC2BPayNotify : CmbBankNotifyPage
    {
        /// <summary>
        /// These values are cached for one request: once _openKey is set, later GetCertPath calls
        /// return it without another lookup.
        /// </summary>
        private string _openKey = null;
        private int _areaId = 0;
        private PaymentConfigModel _paymentConfig = null;
        private AreaParamsModel _areaParams = null;

        /// <summary>
        /// The area is read from the cache only while _areaParams is still null. The payment config
        /// is looked up on every call, and a missing area or a missing CmbBank config throws.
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
            _paymentConfig = AppUtil.GetPaymentConfig(_areaParams, PayType.CmbBank);
            if (_paymentConfig == null)
            {
                throw new Exception(string.Format("停车场【{0}】中国银行支付配置不存在", areaId));
            }
        }

        protected override string GetCertPath(string orderNo)
        {
            if (!string.IsNullOrEmpty(_openKey))
            {
                return _openKey;
            }
            // The area ID comes from the order number, and GetAreaParams fills _paymentConfig
            // before PublicRsaKey is read from it.
            _areaId = CmbTradeUti.GetAreaIdFromBocOrderNo(orderNo);
            GetAreaParams(_areaId);
            _openKey = _paymentConfig.PublicRsaKey;
            return _openKey;
        }

        protected override bool DoRequest()
        {
            bool handled = false;
            int areaID = 0; 
            string tradeNo = "";
            string tradeTime = null;
            string status = null;
            int idP1 = 0;
            int idP2 = 0;

            // Only status "1" with a non-empty OutNo and TimeStamp is processed. Anything else is
            // logged and returns true without writing "notify_success".
            if (CmbPayNotifyRequest.Status == "1"
                && !string.IsNullOrEmpty(CmbPayNotifyRequest.OutNo)
                && !string.IsNullOrEmpty(CmbPayNotifyRequest.TimeStamp))
            {
                // The area ID is the text between the first 'Z' and the first 'X', and the trade
                // number is everything after that 'X'. For example, "ABCZ12X98765" gives idP1=3
                // and idP2=6, so areaID=12 and tradeNo="98765". These lines are outside the try,
                // so a missing marker or a non-numeric area throws out of DoRequest.
                idP1 = CmbPayNotifyRequest.OutNo.IndexOf('Z');
                idP2 = CmbPayNotifyRequest.OutNo.IndexOf('X');
                areaID = Convert.ToInt32(CmbPayNotifyRequest.OutNo.Substring(idP1+1,idP2-idP1-1));
                tradeNo = CmbPayNotifyRequest.OutNo.Substring(idP2 + 1, CmbPayNotifyRequest.OutNo.Length - idP2 - 1);
                tradeTime = CmbPayNotifyRequest.TimeStamp;
                status = CmbPayNotifyRequest.Status;

                Logger.GetRoot().Info(string.Format("招商银行扫码支付结果通知:\r\n 订单号={0} \r\n 交易时间 ={1} \r\n 分区={2} \r\n 支付状态={3}",
                    tradeNo, CmbPayNotifyRequest.TimeStamp, areaID, status));
            }
            else
            {
                Logger.GetRoot().Error(string.Format("招商银行扫码支付结果通知:支付失败 \r\n 订单号={0} \r\n 交易时间 ={1} \r\n 分区={2} \r\n 支付状态={3}",
                   CmbPayNotifyRequest.OutNo, CmbPayNotifyRequest.TimeStamp, CmbPayNotifyRequest.OutNo, CmbPayNotifyRequest.Status));
                return true;
            }
            try
            {
                CAToneOrderWebService svc = ObjectFactory.GetWebService<CAToneOrderWebService>();
                
                ResResult ret = svc.GetOrder(areaID, tradeNo);
                // A missing order throws into the catch, which logs it and returns false without
                // writing "notify_success".
                if (ret.Data == null)
                {
                    throw new Exception("订单不存在。");
                }
                OrderModel order = ret.Data as OrderModel;
                // Only a Pending order is changed. An order already handled leaves handled false,
                // but the notification is still acknowledged, so a repeated notice causes no
                // second update.
                if (order.Status == OrderStatus.Pending)
                {
                    order.TradeNo = tradeNo;
                    // TimeStamp must be a numeric string; DateUtil.FromTimestamp converts it to
                    // the order's trade time.
                    order.TradeTime = DateUtil.FromTimestamp(Convert.ToInt64(tradeTime));
                    order.PayType = PayType.UmsSz;

                    if (status == "1")
                    {
                        Logger.GetRoot().Info(string.Format("招商银行支付结果通知，正在向系统确认缴费【{0}】......", tradeNo));
                        order.Status = OrderStatus.Confirmed;
                        // The order is saved through PayOrder2 with status Confirmed. handled
                        // becomes true only when the service returns OK; a failure is logged only.
                        ResResult r1 = svc.PayOrder2(areaID, order);
                        if (r1.ErrCode == ErrorCode.OK)
                        {
                            handled = true;
                            Logger.GetRoot().Info(string.Format("招商银行支付结果通知，完成了订单【{0}】的确认缴费。", tradeNo));
                        }
                        else
                        {
                            Logger.GetRoot().Error(string.Format("招商银行支付结果通知，确认缴费【{0}】时出现错误：{1}。", tradeNo, r1.ErrMsg));
                        }
                    }
                    else if (status != "1")
                    {
                        Logger.GetRoot().Info(string.Format("招商银行支付结果通知，正在更新支付失败的订单信息【{0}】......", tradeNo));
                        order.Status = OrderStatus.Failure;
                        // The status here has to be something other than "1"; the order is marked
                        // Failure and saved with UpdateOrder.
                        ResResult r2 = svc.UpdateOrder(order);
                        if (r2.ErrCode == ErrorCode.OK)
                        {
                            handled = true;
                            Logger.GetRoot().Info(string.Format("招商银行支付结果通知，已更新支付失败的订单信息【{0}】。", tradeNo));
                        }
                        else
                        {
                            Logger.GetRoot().Error(string.Format("招商银行支付结果通知，更新支付失败的订单信息【{0}】时出现错误：{1}。", tradeNo, r2.ErrMsg));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("招商银行支付结果通知【ParkID={0},OrderNo={1}】时出现错误。", areaID, tradeNo), ex);
                return false;
            }
            // "notify_success" is written unless an exception occurred above. The
            // return value reports whether the order was updated.
            this.Context.Response.Write("notify_success");
            return handled;
        }
    }
}
