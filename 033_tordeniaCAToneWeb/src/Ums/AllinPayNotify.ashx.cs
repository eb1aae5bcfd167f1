/*
 * Handles the payment processor's asynchronous payment-result notice for an order. DoRequest reads
 * the callback fields the base class exposes and splits Cusorderid into an area id prefix and an
 * order number. It verifies the notice's signature with that area's configured public key, then
 * marks a still-waiting order as paid and confirms it through the order web service. The return
 * value reports whether the notice counts as handled: true for non-success notices and
 * already-processed orders, false when confirming payment fails. Exceptions from the split or the
 * signature check are not caught here.
 */
using System;
using System.Web;
using System.Web.Services;
using tordenia.UmsService.AllinPay;
using tordenia.Util;
using tordenia.CATone.WSProxy;
using tordenia.CATone.WSModel;
using tordenia.CATone.Common;
using tordenia.UmsService.HZBank;

namespace tordenia.CATone.Web.Ums
{
    /// <summary>
    /// AllinPayNotify 的摘要说明
    /// </summary>
    public class AllinPayNotify : AllinPayCallbackPage
    {
        /// <summary>
        /// Set only from the order lookup; it stays null when the lookup returns no data.
        /// </summary>
        private OrderModel _order = null;

        protected override bool DoRequest()
        {
            CAToneOrderWebService orderWs = ObjectFactory.GetWebService<CAToneOrderWebService>();
            bool ret = false;
            int areaId;
            int jiaoHInt = 0;
            int j, jiaoH;
            string orderNo;
            PaymentConfigModel PaymentConfig;


            // Only a complete notice with status "0000" goes on; anything else returns true at
            // once with no order change.
            if (AllinPayCallback != null && !string.IsNullOrWhiteSpace(AllinPayCallback.Paytime) && !string.IsNullOrWhiteSpace(AllinPayCallback.Trxstatus) && !string.IsNullOrWhiteSpace(AllinPayCallback.Cusorderid) && AllinPayCallback.Trxstatus == "0000")
            {
                // 支付成功 去掉前面的字母
                jiaoH = AllinPayCallback.Cusorderid.Length;
                // Keeps the last j whose first j characters IsExistsLetter rejects; the full
                // length is never tested. If that check is false for "1" and "12" and true from
                // "12A" on, then "12A345" gives jiaoHInt 2, area id 12 and order number "A345".
                for (j = 1; j < jiaoH; j++)
                {
                    if (!HZBankTradeUtil.IsExistsLetter(AllinPayCallback.Cusorderid.Substring(0, j)))
                    {
                        jiaoHInt = j;
                    }
                }
                // If no prefix qualifies, jiaoHInt stays 0, the prefix is empty and
                // Convert.ToInt32 throws, so the exception leaves DoRequest.
                orderNo = AllinPayCallback.Cusorderid.Substring(0, jiaoHInt);
                areaId = Convert.ToInt32(orderNo);
                PaymentConfig = AppUtil.GetAllinPaymentConfig(areaId);
                if (PaymentConfig != null)
                {
                    // 验签
                    if (!AllinPayTradeUtil.ValidSign(this.Data, PaymentConfig.PaySysPublicKey))
                    {
                        throw new Exception("通联支付交易通知延签未通过！");
                    }
                }
                else
                {
                    throw new Exception("通联支付交易通知根据订单号获取分区支付配置失败！");
                }

                Logger.GetRoot().Info(string.Format(
                    "通联支付结果通知:\r\n 订单号={0} \r\n 支付金额(分)={1} \r\n 平台交易流水号={2} \r\n 交易类型 ={3} \r\n 商户号={4} \r\n 应用ID = {5} \r\n 交易完成时间={6}",
                    AllinPayCallback.Cusorderid, AllinPayCallback.Trxamt, AllinPayCallback.Outtrxid,
                    AllinPayCallback.Trxstatus, AllinPayCallback.Cusid, AllinPayCallback.Appid,
                    AllinPayCallback.Paytime));
            }
            else
            {
                return true;
            }

            // The order number is everything after the area prefix, and it is looked up under the
            // same area id.
            ResResult res = orderWs.GetOrder(areaId, AllinPayCallback.Cusorderid.Substring(jiaoHInt, AllinPayCallback.Cusorderid.Length - jiaoHInt));

            if (res.Data != null)
            {
                _order = res.Data as OrderModel;
            }

            try
            {
                // Only a WaitingPay order is updated, so a repeated notice for an order that is
                // already paid falls to the else branch and still returns true.
                if (_order != null && _order.Status == OrderStatus.WaitingPay)
                {
                    _order.TradeTime = DateTime.Now;
                    _order.Status = OrderStatus.SuccessPay;
                    _order.PayType = PayType.AllinpayPay;
                    _order.TradeNo = AllinPayCallback.Outtrxid;

                    // Replaces the DateTime.Now set above with the notice's yyyyMMddHHmmss time.
                    // Text in any other form throws, is logged below and leaves ret false.
                    _order.TradeTime = DateTime.ParseExact(AllinPayCallback.Paytime, "yyyyMMddHHmmss", System.Globalization.CultureInfo.CurrentCulture, System.Globalization.DateTimeStyles.None);

                    Logger.GetRoot().Info(string.Format("通联支付结果通知，正在向系统确认缴费【{0}】......", _order.OrderNo));

                    CAToneOrderWebService cotWs = ObjectFactory.GetWebService<CAToneOrderWebService>();
                    // Error code 0 means the confirmation succeeded; any other code is logged, and
                    // DoRequest returns false.
                    var result = cotWs.PayOrder2(_order.AreaID, _order);

                    if (result.ErrCode == 0)
                    {
                        ret = true;
                        Logger.GetRoot().Info(string.Format("通联支付结果通知，完成了订单【{0}】的确认缴费。", _order.OrderNo));
                    }
                    else
                    {
                        Logger.GetRoot().Error(string.Format("通联支付结果通知，确认缴费【{0}】时出现错误：{1}。", _order.OrderNo, result.ErrMsg));
                    }
                }
                else
                {
                    // Also reached when no order was found, so an unknown order counts as handled;
                    // its log shows the raw Cusorderid and a null status.
                    ret = true;
                    Logger.GetRoot().Warn(string.Format("通联支付结果通知，已经处理:订单号={0}，状态={1}", _order != null ? _order.OrderNo : AllinPayCallback.Cusorderid, _order != null ? (object)_order.Status : null));
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("通联支付结果通知，更新订单[{0}]时出现错误。", _order != null ? _order.OrderNo : AllinPayCallback.Cusorderid), ex);
            }

            return ret;
        }
    }
}
