/*
 * Handles Bank of Communications scan-to-pay result callbacks. DoRequest reads the notification's
 * merchant transaction number and final time, then fetches the matching order from the order web
 * service. When the order is still waiting for payment, it is marked paid with BcmPay and
 * confirmed through PayOrder2. A success response is written only when result ends true, which
 * covers a confirmed payment and an order already past waiting. A notification missing either
 * field is logged as failed and returns true without a reply.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using tordenia.UmsService.BCM;
using tordenia.CATone.WSModel;
using tordenia.CATone.WSProxy;
using tordenia.Util;
using System.Globalization;

namespace tordenia.CATone.Web.Ums
{
    /// <summary>
    /// 交通银行扫码支付结果通知
    /// 
    ///     交行【C扫B】/【B打C】支付回调处理页面（注意：如果返回失败也默认不做任何逻辑处理）
    /// </summary>
    public partial class BcmBankPayNotify : BcmBankCallbackPage
    {
        /// <summary>
        /// The order found for the notification; it stays null until GetOrder returns data of type
        /// OrderModel.
        /// </summary>
        private OrderModel _order = null;
        protected override bool DoRequest()
        {
            bool result = false;
            // 交易流水号
            if (!string.IsNullOrEmpty(BcmBankCallbackRequest.NotifyBizContent.MerTranNo) && !string.IsNullOrEmpty(BcmBankCallbackRequest.NotifyBizContent.FinalTime))
            {
                int areaID = 0;
                string tradeNo = BcmBankCallbackRequest.NotifyBizContent.MerTranNo;
                Logger.GetRoot().Info(string.Format("交通银行扫码支付结果通知:\r\n 订单号={0}   \r\n 交易时间 ={1} \r\n 商户号={2} \r\n交易状态：{3}", 
                    BcmBankCallbackRequest.NotifyBizContent.MerTranNo,
                    BcmBankCallbackRequest.NotifyBizContent.FinalTime,
                    BcmBankCallbackRequest.NotifyBizContent.MerPtcId,
                    BcmBankCallbackRequest.NotifyBizContent.TranState));

                CAToneOrderWebService service = ObjectFactory.GetWebService<CAToneOrderWebService>();
                // Looks the order up by the merchant transaction number with an area id of 0.
                ResResult resResult = service.GetOrder(areaID, tradeNo);
                if (resResult.Data != null)
                {
                    _order = resResult.Data as OrderModel;
                }

                try
                {
                    Logger.GetRoot().Info("订单状态：" + _order.Status);
                    // Only a waiting order is updated. Any other status goes to the else branch
                    // and is acknowledged as success, so a repeated notification does not call
                    // PayOrder2 again.
                    if (_order != null && _order.Status == OrderStatus.WaitingPay)
                    {
                        _order.TradeTime = DateTime.Now;
                        _order.Status = OrderStatus.SuccessPay;
                        _order.PayType = PayType.BcmPay;
                        _order.TradeNo = tradeNo;

                        // Replaces the DateTime.Now set above with the bank's FinalTime, a
                        // 14-digit yyyyMMddHHmmss value. Text in another shape throws, the catch
                        // logs it, and result stays false.
                        _order.TradeTime = DateTime.ParseExact(BcmBankCallbackRequest.NotifyBizContent.FinalTime, "yyyyMMddHHmmss", CultureInfo.CurrentCulture);

                        Logger.GetRoot().Info(string.Format("交通银行主扫(C扫B)支付结果通知，正在向系统确认缴费【{0}】......", _order.OrderNo));
                        var caToneOrderWebService = ObjectFactory.GetWebService<CAToneOrderWebService>();
                        var resConfirm = caToneOrderWebService.PayOrder2(_order.AreaID, _order);
                        // ErrCode 0 means the confirmation succeeded; any other code leaves result
                        // false, so no success reply is written.
                        if (resConfirm.ErrCode == 0)
                        {
                            result = true;
                        }else
                        {
                            Logger.GetRoot().Error(string.Format("交通银行主扫(C扫B)支付结果通知，确认缴费【{0}】时出现错误：{1}。", _order.OrderNo, resConfirm.ErrMsg));
                        }

                        
                    }
                    else
                    {
                        result = true;
                        Logger.GetRoot().Warn(string.Format("交通银行主扫(C扫B)支付结果通知，已经处理:订单号={0}，状态={1}", _order.OrderNo, _order.Status));
                    }
                    Logger.GetRoot().Info(string.Format("交通银行主扫(C扫B)支付结果通知，完成了订单【{0}】的确认缴费。", _order.OrderNo));

                    //回复处理成功
                    if (result)
                    {
                        BcmMpngPayNotifyResponse response = new BcmMpngPayNotifyResponse();
                        response.BizState = "S";
                        response.RspCode = "0000";
                        response.RspMsg = "success";
                        Context.Response.Write(response);
                    }
                }
                catch (Exception ex)
                {
                    // The log names the order number when an order was loaded, and otherwise the
                    // trade number from the notification.
                    Logger.GetRoot().Error(string.Format("交通银行主扫(C扫B)支付结果通知，更新订单[{0}]时出现错误。", _order != null ? _order.OrderNo : tradeNo), ex);
                }

            }
            else
            {
                Logger.GetRoot().Error(string.Format("交通银行扫码支付结果通知:支付失败 \r\n 订单号={0} \r\n 交易时间 ={1} \r\n 商户号={2} \r\n交易状态：{3}",
                    BcmBankCallbackRequest.NotifyBizContent.MerTranNo,
                     BcmBankCallbackRequest.NotifyBizContent.FinalTime,
                    BcmBankCallbackRequest.NotifyBizContent.MerPtcId,
                    BcmBankCallbackRequest.NotifyBizContent.TranState));
                // Notifications missing the transaction number or final time end here with true,
                // and this method writes no reply body.
                return true;
            }

            return result;
        }
    }
}
