/*
 * Handles UnionPay C2B (customer scans merchant code) payment results and redirects the browser to
 * the shared PayBack page. GetKey finds the order by the UnionPay bill number, then the C2B
 * payment configuration for the order's area, caching both the order and the private RSA key.
 * DoRequest reads the cached order, so it depends on GetKey having run first on this instance; it
 * redirects with a paid status when the bill status is "PAID" and a waiting-pay status with an
 * error message otherwise.
 */
using System;
using tordenia.CATone.Common;
using tordenia.CATone.WSModel;
using tordenia.CATone.WSProxy;
using tordenia.UmsService.PosC2B;
using tordenia.Util;

namespace tordenia.CATone.Web.Ums
{
    public class PosC2BPayCallback : PosC2BCallbackPage
    {
        /// <summary>
        /// Reports this page as the pay-callback kind of C2B callback page.
        /// </summary>
        public override PosC2BCallbackPageType PageType
        {
            get { return PosC2BCallbackPageType.PayCallback; }
        }

        private string _key = null;
        private OrderModel _order = null;

        /// <summary>
        /// The lookup uses PayRequest.BillNo; the billNo argument only appears in the not-found
        /// message. The first call caches the order and key, and later calls return the cached key.
        /// </summary>
        protected override string GetKey(string billNo)
        {
            if (!string.IsNullOrEmpty(_key))
            {
                return _key;
            }
            else
            {
                //获取订单信息
                try
                {
                    CAToneOrderWebService orderService = tordenia.Util.ObjectFactory.GetWebService<CAToneOrderWebService>();

                    ResResult res = orderService.GetOrderByTradeNo(PayRequest.BillNo);

                    if (res.Data != null)
                    {
                        _order = res.Data as OrderModel;
                    }
                }
                catch (Exception ex)
                {
                    // Service errors are logged and swallowed, leaving _order null so the check
                    // below throws a not-found exception.
                    Logger.GetRoot().Error(string.Format("银联主扫(C扫B)支付结果通知查询订单[{0}]时出现错误。", PayRequest.BillNo), ex);
                }

                if (_order == null)
                {
                    throw new Exception(string.Format("订单【{0}】不存在", billNo));
                }

                // The configuration is chosen by the area of the found order, not by anything in
                // the request.
                PaymentConfigModel payConfig = AppUtil.GetPosC2BPaymentConfig(_order.AreaID);

                if (payConfig == null)
                {
                    throw new Exception(string.Format("车场【{0}】支付配置不存在", _order.AreaID));
                }

                _key = payConfig.PrivateRsaKey;

                return _key;
            }
        }

        protected override bool DoRequest()
        {
            string errMsg = "支付失败";
            string respUrl = "";

            // Only the exact status "PAID" counts as success; any other value takes the failure
            // branch.
            if (PayRequest.BillStatus == "PAID")
            {
                Logger.GetRoot().Info(string.Format("银联主扫(C扫B)支付结果返回页面:\r\n 订单号={0}\r\n 车场分区ID={1} \r\n 支付金额(分)={2} \r\n 银联账单号={3}",
                    _order.OrderNo, _order.AreaID, PayRequest.TotalAmount, PayRequest.BillNo));

                // Example: order "A1", bill "B7", area 5 gives
                // ~/Park/PayBack.aspx?orderno=A1&tradeno=B7&status=(Payed as a
                // number)&areaID=5&from=(Other as a number).
                respUrl = string.Format("{0}?orderno={1}&tradeno={2}&status={3}&areaID={4}&from={5}"
                                , "~/Park/PayBack.aspx"
                                , _order.OrderNo
                                , PayRequest.BillNo
                                , ((int)OrderStatus.Payed).ToString("D")
                                , _order.AreaID
                                , ((int)ClientSystem.Other).ToString("D")
                                );
            }
            else
            {
                Logger.GetRoot().Error(string.Format("银联主扫(C扫B)支付结果返回页面:支付失败 \r\n 订单号={0}\r\n 车场分区ID={1} \r\n 支付金额(分)={2} \r\n 银联账单号={3}",
                    _order.OrderNo, _order.AreaID, PayRequest.TotalAmount, PayRequest.BillNo));

                // The failure URL keeps areaID and from, sets the waiting-pay status and adds the
                // URL-encoded error text as msg.
                respUrl = string.Format("{0}?orderno={1}&tradeno={2}&status={3}&msg={4}&areaID={5}&from={6}"
                                , "~/Park/PayBack.aspx"
                                , _order.OrderNo
                                , PayRequest.BillNo
                                , ((int)OrderStatus.WaitingPay).ToString("D")
                                , System.Web.HttpUtility.UrlEncode(errMsg)
                                , _order.AreaID
                                , ((int)ClientSystem.Other).ToString("D")
                                );
            }

            //前台直接跳转
            Logger.GetRoot().Info("跳转到统一支付结果同步返回页面: " + respUrl);
            Response.Redirect(respUrl);

            return true;
        }
    }
}
