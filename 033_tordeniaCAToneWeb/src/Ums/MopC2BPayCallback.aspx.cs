/*
 * Handles the synchronous return of a C2B payment. GetKey looks up the local order by bill number
 * and returns the area's platform public key, keeping both in fields. DoRequest then uses the
 * stored order to redirect the user to ~/Park/PayBack.aspx with the outcome, so it depends on
 * GetKey having run first in the same request.
 */
using System;
using System.Web;
using tordenia.CATone.Common;
using tordenia.CATone.WSModel;
using tordenia.CATone.WSProxy;
using tordenia.Util;
using tordenia.UmsService.PosC2B;

namespace tordenia.CATone.Web.Ums
{
    /// <summary>
    /// C2B产品支付结果页面
    /// </summary>
    public class MopC2BPayCallback : tordenia.UmsService.Ums.MopC2BCallbackPage
    {
        private string _key = null;
        private OrderModel _order = null;

        public override PosC2BCallbackPageType PageType
        {
            get
            {
                return PosC2BCallbackPageType.Return;
            }
        }

        protected override string GetKey(string billNo)
        {
            #region

            // The key is cached per page instance, so repeated calls skip the order and config
            // lookups.
            if (!string.IsNullOrEmpty(_key))
                return _key;

            try
            {
                CAToneOrderWebService ws = ObjectFactory.GetWebService<CAToneOrderWebService>();
                // The lookup uses PayRequest.BillNo. Service errors are only logged here, and a
                // missing order then throws below.
                var result = ws.GetOrderByTradeNo(PayRequest.BillNo);
                if (result.Data != null)
                    _order = result.Data as OrderModel;
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("银联全民付C扫B支付结果页面返回查询订单[{0}]时出现错误。", PayRequest.BillNo), ex);
            }

            if (_order == null)
                throw new Exception(string.Format("订单【{0}】不存在", billNo));

            PaymentConfigModel paymentConfig = AppUtil.GetUmsMopPaymentConfig(_order.AreaID);
            if (paymentConfig == null)
                throw new Exception(string.Format("车场【{0}】支付配置不存在", _order.AreaID));
            _key = paymentConfig.PaySysPublicKey; // 平台的公钥

            return _key;
            #endregion

        }
        protected override bool DoRequest()
        {
            #region
            string msg = "支付失败";
            string redirectUrl = "";
            // Only a BillStatus of exactly PAID counts as success; every other value is reported
            // as a failed payment.
            if (PayRequest.BillStatus == "PAID")
            {
                Logger.GetRoot().Info(string.Format("银联全民付C扫B支付结果页面返回:支付成功 \r\n 订单号={0}\r\n 车场分区ID={1} \r\n 支付金额(分)={2} \r\n 银联账单号={3}", _order.OrderNo, _order.AreaID, PayRequest.TotalAmount, PayRequest.BillNo));
                redirectUrl = string.Format("{0}?orderno={1}&tradeno={2}&status={3}&areaID={4}&from={5}"
                    , "~/Park/PayBack.aspx"
                    , _order.OrderNo
                    , PayRequest.BillNo
                    , OrderStatus.SuccessPay.ToString("D")
                    , _order.AreaID
                    , ClientSystem.IPhone.ToString("D"));
            }
            else
            {
                Logger.GetRoot().Error(string.Format("银联全民付C扫B支付结果页面返回:支付失败 \r\n 订单号={0}\r\n 车场分区ID={1} \r\n 支付金额(分)={2} \r\n 银联账单号={3}", _order.OrderNo, _order.AreaID, PayRequest.TotalAmount, PayRequest.BillNo));
                redirectUrl = string.Format("{0}?orderno={1}&tradeno={2}&status={3}&msg={4}&areaID={5}&from={6}"
                   , "~/Park/PayBack.aspx"
                   , _order.OrderNo
                   , PayRequest.BillNo
                   , OrderStatus.WaitingPay.ToString("D")
                   , HttpUtility.UrlEncode(msg)
                   , _order.AreaID
                   , ClientSystem.IPhone.ToString("D"));
            }
            Logger.GetRoot().Info("跳转到统一支付结果同步返回页面: " + redirectUrl);
            //跳转到统一支付结果同步返回页面
            Response.Redirect(redirectUrl);
            // Response.Redirect with one argument ends the response, so this return is normally
            // not reached.
            return true;
            #endregion
        }
    }

}
