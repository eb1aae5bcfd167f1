/*
 * Handles the card network's server-side asynchronous notice for online payment. GetKey loads the
 * private RSA key for the parking lot named by the park code and stores both the key and the lot's
 * area id in fields. SaveOrder later queries the order under that stored area id, so GetKey must
 * have run earlier on the same instance. DoRequest writes SaveOrder's single-word reply, "OK",
 * "ERROR" or an empty string, as the whole response and then ends it.
 */
using System;
using System.Web;
using System.Web.Services;
using tordenia.UmsService.Ums;
using tordenia.Util;
using tordenia.CATone.WSProxy;
using tordenia.CATone.WSModel;
using tordenia.CATone.Common;

namespace tordenia.CATone.Web.Ums
{
    /// <summary>
    /// UmsOnlinePayNotify 的摘要说明
    /// </summary>
    public class UmsOnlinePayNotify : UmsOnlinePayCallbackPage
    {
        /// <summary>
        /// Once set by GetKey, later calls return it without repeating the cache and config
        /// lookups.
        /// </summary>
        private string _key = null;
        /// <summary>
        /// Stays 0 until GetKey succeeds; SaveOrder queries orders under this value.
        /// </summary>
        private int _areaId = 0;

        protected override string PageTitle
        {
            get { return "银联在线支付服务器后台异步通知"; }
        }

        protected override string GetKey(string parkCode)
        {
            if (!String.IsNullOrEmpty(_key))
            {
                return _key;
            }

            // int.Parse throws for a non-numeric park code.
            AreaParamsModel areaParams = AppUtil.GetAreaFromCache(int.Parse(parkCode));
            PaymentConfigModel config = AppUtil.GetPaymentConfig(areaParams, PayType.Ums);

            // A missing or disabled configuration throws, so no key is returned and neither field
            // is set.
            if (config == null)
            {
                throw new Exception(string.Format("停车场【{0}】银联在线支付配置不存在", parkCode));
            }
            if (!config.IsEnabled)
            {
                throw new Exception(string.Format("停车场【{0}】银联在线支付配置未启用", parkCode));
            }

            _key = config.PrivateRsaKey;
            _areaId = config.AreaID;

            return _key;
        }

        protected override bool DoRequest()
        {
            string ret = SaveOrder();
            // The response ends right after the reply, so nothing else is appended to it.
            Response.Write(ret);
            Response.End();

            return true;
        }

        protected string SaveOrder()
        {
            string orderNo = GetParameter("OrderNo");
            string tradeNo = GetParameter("PayNo");
            string respCode = GetParameter("RespCode");
            // Parsed outside any try, so a missing or non-numeric PayAmount throws out of
            // SaveOrder before any order lookup.
            decimal payAmount = decimal.Parse(GetParameter("PayAmount"));
            DateTime tradeTime = DateTime.Now;
            bool ret = false;//返回值
            string ret2 = string.Empty;
            OrderModel order = null;
            CAToneOrderWebService cotWs = null;

            try
            {
                cotWs = ObjectFactory.GetWebService<CAToneOrderWebService>();

                ResResult res = cotWs.GetOrder(_areaId, orderNo);
                if (res.Data != null)
                {
                    order = res.Data as OrderModel;
                }
                else
                {
                    ret2 = "ERROR";
                    Logger.GetRoot().Error(string.Format("在{0}中查询订单[{1}]时出现错误: {2}", PageTitle, orderNo, res.ErrMsg));
                }
            }
            catch (Exception ex)
            {
                ret2 = "ERROR";
                Logger.GetRoot().Error(string.Format("在{0}中查询订单[{1}]时出现错误。", PageTitle, orderNo), ex);
            }

            // A failed lookup or query exception returns "ERROR" right away without touching the
            // order.
            if (!String.IsNullOrEmpty(ret2))
            {
                return ret2;
            }

            try
            {
                // The amount check runs first. With an order amount of 10.00 and a PayAmount of
                // 9.99, the reply is "ERROR" and the order stays unpaid; only an exact match
                // reaches the update branch.
                if (order != null && order.Status == OrderStatus.NotPaid && respCode == "00" && payAmount != order.Amount)
                {
                    ret2 = "ERROR";
                    Logger.GetRoot().Error(string.Format("在{0}中,订单[{1}]支付金额{2}与订单金额{3}不一致。", PageTitle, orderNo, payAmount, order.Amount));
                }
                else if (order != null && order.Status == OrderStatus.NotPaid && respCode == "00")
                {
                    order.TradeNo = tradeNo;
                    order.Amount = payAmount;
                    order.TradeTime = tradeTime;
                    // These fields are set only on the local copy; they persist only if PayOrder2
                    // accepts the order.
                    order.Status = OrderStatus.Paid;
                    order.PayType = PayType.Ums;
      
                    Logger.GetRoot().Info(string.Format("{0}订单【{1}】支付成功，正在向系统确认缴费......", PageTitle, order.OrderNo));

                    CAToneOrderWebService cotWs2 = ObjectFactory.GetWebService<CAToneOrderWebService>();
                    var result = cotWs2.PayOrder2(order.AreaID, order);

                    if (result.ErrCode == 0)
                    {
                        ret = true;
                    }
                    else
                    {
                        ret2 = "ERROR";
                        Logger.GetRoot().Error(string.Format("在{0}中,向系统确认缴费[{1}]时出现错误: {2}", PageTitle, orderNo, result.ErrMsg));
                    }
                }
                else
                {
                    // An order that is already paid or missing, or a response code other than
                    // "00", leaves ret2 empty, so the reply is an empty string rather than OK or
                    // ERROR.
                    Logger.GetRoot().Debug(string.Format("{0}已经处理:订单号={1},交易响应码={2}", PageTitle, orderNo, respCode));
                }
            }
            catch (Exception ex)
            {
                ret2 = "ERROR";
                Logger.GetRoot().Error(string.Format("在{0}中,更新订单[{1}]时出现错误。", PageTitle, orderNo), ex);
            }

            // ret is set only when PayOrder2 returns error code 0, and only that case makes the
            // reply "OK".
            if (ret)
            {
                ret2 = "OK";
            }

            return ret2;
        }
    }
}
