/*
 * Handles payment-result notifications for C-to-B scan payments. GetKey supplies the public key
 * used to check a notification, and DoRequest applies it. GetKey finds the order by bill number
 * and caches both the order and the key in fields. DoRequest reads that cached order, so GetKey
 * must run first in the same request. A paid notice marks a waiting order as paid through
 * PayOrder2, while other bill statuses and already-handled orders are acknowledged without any
 * change.
 */
using tordenia.CATone.WSModel;
using tordenia.CATone.WSProxy;
using tordenia.UmsService.Ums;
using tordenia.CATone.Common;
using tordenia.Util;
using System;
using tordenia.UmsService.PosC2B;

namespace tordenia.CATone.Web.Ums
{
    /// <summary>
    /// 支付通知
    /// </summary>
    public class MopC2BPayNotify : MopC2BCallbackPage
    {

        /// <summary>
        /// 页面类型
        /// </summary>
        public override PosC2BCallbackPageType PageType
        {
            get { return PosC2BCallbackPageType.Notify; }
        }

        #region methods

        /// <summary>
        /// 获取key
        /// </summary>
        /// <param name="billNo">账户流水号</param>
        /// <returns></returns>
        protected override string GetKey(string billNo)
        {
            // The key is cached in _key, so repeated calls in one request do only one order
            // lookup.
            if (!string.IsNullOrEmpty(_key))
            {
                return _key;
            }

            try
            {
                #region 获取key

                CAToneOrderWebService orderSrv = ObjectFactory.GetWebService<CAToneOrderWebService>();
                // The lookup uses PayRequest.BillNo; the billNo argument appears only in the
                // not-found message.
                ResResult result = orderSrv.GetOrderByTradeNo(PayRequest.BillNo);                     //通过UMS账单号获取订单信息
                if (result.Data != null)
                {
                    _order = result.Data as OrderModel;
                }
                #endregion

            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("银联全民付C扫B支付结果通知查询订单[{0}]时出现错误。", PayRequest.BillNo), ex);
            }
            // A lookup exception is only logged, so both a failed call and a missing order end
            // here with an exception.
            if (_order == null)
            {
                throw new Exception(string.Format("订单【{0}】不存在", billNo));
            }

            // The key is the PaySysPublicKey of the area's MOP payment config, and a missing
            // config throws.
            PaymentConfigModel paymentConfig = AppUtil.GetUmsMopPaymentConfig(_order.AreaID);

            if (paymentConfig == null)
            {
                throw new Exception(string.Format("车场【{0}】支付配置不存在", _order.AreaID));
            }
            _key = paymentConfig.PaySysPublicKey;
            return _key;
        }

        /// <summary>
        /// 执行请求。
        /// </summary>
        /// <returns></returns>
        protected override bool DoRequest()
        {
            bool result = false;
            // Any status other than "PAID" is logged as a failure and returns true, so the notice
            // counts as handled without changing the order.
            if (this.PayRequest.BillStatus == "PAID")
            {
                Logger.GetRoot().Info(string.Format("银联全民付C扫B支付结果通知:支付成功 \r\n 订单号={0}\r\n 车场分区ID={1} \r\n 支付金额(分)={2} \r\n 银联账单号={3}",
                                                    _order.OrderNo, _order.AreaID, this.PayRequest.TotalAmount, PayRequest.BillNo));
            }
            else
            {
                Logger.GetRoot().Error(string.Format("银联全民付C扫B支付结果通知:支付失败 \r\n 订单号={0}\r\n 车场分区ID={1} \r\n 支付金额(分)={2} \r\n 银联账单号={3}",
                                                     _order.OrderNo, _order.AreaID, this.PayRequest.TotalAmount, PayRequest.BillNo));
                return true;
            }

            try
            {
                // Only WaitingPay orders are paid. An order in any other status returns true with
                // a warning, so a repeated notice does not confirm payment twice.
                if (_order != null && _order.Status == OrderStatus.WaitingPay)
                {
                    // TradeTime is the server time when the notice is processed, not a time taken
                    // from the notice.
                    _order.TradeTime = DateTime.Now;
                    _order.Status = OrderStatus.SuccessPay;
                    _order.PayType = PayType.UmsMopC2BPay;

                    Logger.GetRoot().Info(string.Format("银联全民付C扫B支付结果通知，正在向系统确认缴费【{0}】......", _order.OrderNo));

                    CAToneOrderWebService orderSrv = ObjectFactory.GetWebService<CAToneOrderWebService>();
                    ResResult payResult = orderSrv.PayOrder2(_order.AreaID, _order);                         //确认缴费(更新订单和捎票)

                    // result stays false when PayOrder2 reports an error or anything in this block
                    // throws, and DoRequest returns that as not handled.
                    if (payResult.ErrCode == 0)
                    {
                        result = true;
                        Logger.GetRoot().Info(string.Format("银联全民付C扫B支付结果通知，完成了订单【{0}】的确认缴费。", _order.OrderNo));
                    }
                    else
                    {
                        Logger.GetRoot().Error(string.Format("银联全民付C扫B支付结果通知，确认缴费【{0}】时出现错误：{1}。", _order.OrderNo, payResult.ErrMsg));
                    }
                }
                else
                {
                    result = true;
                    Logger.GetRoot().Warn(string.Format("银联全民付C扫B支付结果通知，已经处理:订单号={0}，状态={1}", _order.OrderNo, _order.Status));
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("银联全民付C扫B支付结果通知，更新订单[{0}]时出现错误。", _order.OrderNo), ex);
            }

            return result;
        }

        #endregion

        #region properties
        //全民付公钥
        private string _key = null;
        private OrderModel _order = null;
        #endregion
    }
}
