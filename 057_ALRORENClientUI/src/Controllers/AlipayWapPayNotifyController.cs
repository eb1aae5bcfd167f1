/*
 * Handles payment results from the Alipay WAP gateway in two ways. Post receives the
 * server-to-server notification, verifies and decrypts it, reads the XML notify_data, and commits
 * or cancels the matching order, answering with a plain text word. Get receives the browser
 * return, verifies it, polls the local order for a while, asks the Alipay trade query API if the
 * order is still waiting, then redirects the user with a 302. Both paths share CommitOrder and
 * CancelOrder. These update the local parking charge and order records and, for PayRequestSource
 * 1, forward the result to a remote park web service.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Web;
using System.Web.Http;
using System.Web.Http.Results;
using System.Xml;
using ALROREN.Center.Comm;
using Aop.Api.Response;
using ALROREN.Park;
using ALROREN.Center.WSModel;
using Aop.Api;
using Aop.Api.Request;
using Aop.Api.Util;
using System.Threading;
using ALROREN.Center.WSProxy;
using tordenia.AlipayServices.WapPay;
using log4net;
using ALROREN.Park.Order;
using ALROREN.Park.Charge;
using ALROREN.Park.BLL;
using OrderModel = ALROREN.Park.Order.OrderModel;
using OrderStatus = ALROREN.Park.Order.OrderStatus;

namespace ALROREN.Client.UI.Controllers
{
    public class AlipayWapPayNotifyController : ApiController
    {
        /// <summary>
        /// Answers only at the route value "notify". The body is always plain text: "success",
        /// "fail", or the raw trade status when it is not recognised.
        /// </summary>
        public HttpResponseMessage Post(string url)
        {
            var resp = new HttpResponseMessage();

            var parms = GetRequestPost();
            // The form body is read before the route check, so a bad route still consumes it. The
            // check is case-insensitive because of ToLower.
            if (string.IsNullOrEmpty(url) || url.ToLower() != "notify")
            {
                Logger.GetRoot().Error("支付宝异步通知中收到无效的地址");
                resp.Content = new StringContent("fail", Encoding.UTF8);
                return resp;
            }
            if (parms == null || parms.Count <= 0)
            {
                Logger.GetRoot().Error("支付宝异步通知无返回参数");
                resp.Content = new StringContent("fail", Encoding.UTF8);
                return resp;
            }
            var alipayNotify = new AlipayNotify();
            try
            {
                // Verification runs on the parameters exactly as posted, before Decrypt changes
                // them. A missing "sign" key makes the indexer throw, which the catch turns into
                // "fail".
                var verifyResult = alipayNotify.VerifyNotify(parms, parms["sign"]);
                if (!verifyResult)
                {
                    Logger.GetRoot().Error("支付宝异步通知返回参数验证失败: " + parms["sign"]);
                    resp.Content = new StringContent("fail", Encoding.UTF8);
                    return resp;
                }
            }
            catch (Exception err)
            {
                Logger.GetRoot().Error("支付宝异步通知返回参数无效", err);
                resp.Content = new StringContent("fail", Encoding.UTF8);
                return resp;
            }
            // Decrypt replaces the dictionary, so every later lookup, including notify_data, reads
            // the decrypted values.
            parms = alipayNotify.Decrypt(parms);

            string tradeNo = "";
            string orderNo = "";
            string notifyData = "";
            XmlDocument xmlDoc = new XmlDocument();
            // With no resolver, LoadXml will not fetch external DTDs or entities that notify_data
            // might reference.
            xmlDoc.XmlResolver = null;
            string returnResult = null;
            try
            {
                notifyData = parms["notify_data"];
                xmlDoc.LoadXml(notifyData);
                // If any of these nodes is missing, SelectSingleNode returns null and InnerText
                // throws. The outer catch then logs the raw notify_data and answers "fail".
                orderNo = xmlDoc.SelectSingleNode("/notify/out_trade_no").InnerText;
                tradeNo = xmlDoc.SelectSingleNode("/notify/trade_no").InnerText;
                string tradeStatus = xmlDoc.SelectSingleNode("/notify/trade_status").InnerText;
                var gmtPayment = DateUtil.FromLong(xmlDoc.SelectSingleNode("/notify/gmt_payment").InnerText);
                // The sign is the MD5 of the 14-digit payment time in yyyyMMddHHmmss form plus the
                // trimmed "Key" app setting. It is sent with inTime only to the remote park
                // service in CommitOrder and CancelOrder.
                string sendTime = gmtPayment.ToString("yyyyMMddHHmmss");
                string sign = Calc_ParkingCharge.getMd5Hash(sendTime + ConfigurationManager.AppSettings["Key"].ToString().Trim());

                var parkFactory = new ParkFactory();
                var orderService = parkFactory.GetService<IOrderService>();
                var order = orderService.GetOrder(orderNo);
                // Only orders with CardInId above zero are acted on. A missing order or one with
                // CardInId 0 still answers "success" and only logs a warning, so the notification
                // is treated as handled.
                if (order != null && order.CardInId > 0)
                {
                    order.PayType = PayType.Alipay_Wap;
                    switch (tradeStatus)
                    {
                        // Both completed statuses commit the same way. If CommitOrder throws, the
                        // outer catch answers "fail" instead of "success".
                        case "TRADE_SUCCESS":
                        case "TRADE_FINISHED":
                            order.TradeNo = tradeNo;
                            order.TradeTime = gmtPayment;
                            CommitOrder(order, sign, sendTime);
                            Logger.GetRoot().Info(string.Format("完成订单：{0},{1},{2}", orderNo, tradeNo, tradeStatus));
                            returnResult = "success";
                            break;
                        case "TRADE_CLOSED":
                            CancelOrder(order, sign, sendTime);
                            Logger.GetRoot().Info(string.Format("取消订单：{0},{1},{2}", orderNo, tradeNo, tradeStatus));
                            returnResult = "success";
                            break;
                        default:
                            Logger.GetRoot().Info(string.Format("未知的订单状态：{0},{1},{2}", orderNo, tradeNo, tradeStatus));
                            // An unrecognised status is echoed back as the response text rather
                            // than "success" or "fail".
                            returnResult = tradeStatus;
                            break;
                    }
                }
                else
                {
                    returnResult = "success";
                    Logger.GetRoot().Warn(string.Format("订单不存在或已支付成功：{0},{1},{2}", orderNo, tradeNo, tradeStatus));
                }
            }
            catch (Exception err)
            {
                Logger.GetRoot().Error("解析notify_data数据时出现错误：" + notifyData, err);
                returnResult = "fail";
            }        
            resp.Content = new StringContent(returnResult, Encoding.UTF8);
            return resp;
        }
        /// <summary>
        /// Answers only at the route value "callback". After verification, every outcome becomes a
        /// 302 redirect built by AfterOrderSuccess or AfterOrderFailed, unless an exception occurs.
        /// </summary>
        public HttpResponseMessage Get(string url)
        {
            HttpResponseMessage reps = new HttpResponseMessage();
            AlipayNotify alipayNotify = new AlipayNotify();
            var parms = GetUrlParameters();
            if (string.IsNullOrEmpty(url) || url.ToLower() != "callback")
            {
                Logger.GetRoot().Error("支付宝同步通知中收到无效的地址");
                reps.Content = new StringContent("无效的地址", Encoding.UTF8);
                return reps;
            }
            if (parms == null || parms.Count <= 0)
            {
                Logger.GetRoot().Error("支付宝同步通知无返回参数");
                reps.Content = new StringContent("无返回参数", Encoding.UTF8);
                return reps;
            }
            try
            {
                // Uses VerifyReturn, not VerifyNotify, and the parameters are not passed through
                // Decrypt. A missing "sign" key throws into the catch below.
                var verifyResult = alipayNotify.VerifyReturn(parms,parms["sign"]);
                if (!verifyResult)
                {
                    Logger.GetRoot().Error("支付宝同步通知返回参数验证失败: " + parms["sign"]);
                    reps.Content = new StringContent("fail", Encoding.UTF8);
                    return reps;
                }
            }
            catch (Exception err)
            {
                Logger.GetRoot().Error("支付宝同步通知返回参数无效", err);
                reps.Content = new StringContent("返回参数无效", Encoding.UTF8);
                return reps;
            }
            try
            {
                var orderNo = parms["out_trade_no"];
                var tradeNo = parms["trade_no"];
                var times = 0;
                // This is the number of milliseconds passed to Thread.Sleep for each wait, not a
                // count.
                var maxSleepTimes = 5000;
                bool orderSuccess = false;
                string msg = "订单未支付成功"; //订单状态
                OrderModel payOrder = null;
                ParkFactory parkFactory = new ParkFactory();
                // The loop gives the notification time to arrive. Read 1 finds a pending order,
                // sleeps 5 s and sets times to 1. Read 2 does the same and sets times to 2. Read 3
                // fails the times <= 1 test and breaks. That is at most three reads and about 10 s
                // of waiting.
                while (true)
                {
                    var orderService = parkFactory.GetService<IOrderService>();
                    payOrder = orderService.GetOrder(orderNo);
                    if (payOrder == null)
                    {
                        msg = "订单不存在";
                        break;
                    }
                    if (payOrder.Status == OrderStatus.Paid)
                    {
                        orderSuccess = true;
                        break;
                    }
                    else if (payOrder.Status == OrderStatus.Cancelled)
                    {
                        msg = "订单已取消支付";
                        break;
                    }
                    else if (times <= 1)
                    {
                        Logger.GetRoot().Error(msg);
                        Thread.Sleep(maxSleepTimes);
                        times++;
                        Logger.GetRoot().Error(string.Format("重新检查订单状态...【{0}】", times));
                    }
                    else
                    {
                        Logger.GetRoot().Error(msg);
                        break;
                    }
                }
                // Only an order still in Wait4Payment is checked against the gateway. Other
                // non-final statuses skip the query and go straight to the failure redirect with
                // the default message.
                if (payOrder != null && payOrder.Status == OrderStatus.Wait4Payment)
                {
                    Logger.GetRoot().Info(string.Format("正在支付宝服务器检查订单【{0},{1}】...", orderNo, tradeNo));
                    // Unlike Post, the sign here is built from the current time, not the payment
                    // time.
                    string sendTime = DateTime.Now.ToString("yyyyMMddHHmmss");
                    string sign = Calc_ParkingCharge.getMd5Hash(sendTime + ConfigurationManager.AppSettings["Key"].ToString().Trim());
                    IAopClient client = new DefaultAopClient("https://openapi.alipay.com/gateway.do",
                        AlipayConfig.Instance().AppID,
                        AlipayConfig.MerchantPrivateKey);
                    AlipayTradeQueryRequest request = new AlipayTradeQueryRequest();
                    // The query identifies the trade by both the merchant order number and the
                    // gateway trade number taken from the return URL.
                    request.BizContent = "{\"out_trade_no\":\"" + orderNo + "\",\"trade_no\":\"" + tradeNo + "\"}";
                    AlipayTradeQueryResponse response = client.Execute(request);
                    // Any other Code leaves the order untouched, and the gateway's SubMsg becomes
                    // the message in the failure redirect.
                    if (response.Code == "10000")
                    {
                        switch (response.TradeStatus)
                        {
                            case "TRADE_SUCCESS":
                            case "TRADE_FINISHED":
                                // Status is set in memory before CommitOrder. If the commit
                                // throws, the outer catch writes the exception text as the body
                                // instead of redirecting.
                                payOrder.Status = OrderStatus.Paid;
                                payOrder.TradeNo = tradeNo;
                                payOrder.TradeTime = DateUtil.FromLong(response.SendPayDate);
                                CommitOrder(payOrder, sign, sendTime);
                                Logger.GetRoot().Info(string.Format("完成订单：{0},{1},{2}", orderNo, tradeNo, response.TradeStatus));
                                orderSuccess = true;
                                break;
                            case "TRADE_CLOSED":
                                CancelOrder(payOrder, sign, sendTime);
                                Logger.GetRoot().Info(string.Format("取消订单：{0},{1},{2}", orderNo, tradeNo, response.TradeStatus));
                                msg = "已取消订单";
                                break;
                            default:
                                Logger.GetRoot().Info(string.Format("未知的订单状态：{0},{1},{2}", orderNo, tradeNo, response.TradeStatus));
                                msg = "未知的订单状态：" + response.TradeStatus;
                                break;
                        }
                    }
                    else
                    {
                        msg = response.SubMsg;
                    }
                }
                if (orderSuccess)
                {
                    reps = AfterOrderSuccess(payOrder);
                }
                else
                {
                     reps = AfterOrderFailed(payOrder,orderNo,tradeNo,msg);
                }
            }
            catch (Exception err)
            {
                Logger.GetRoot().Error("处理支付宝的同步通知时出现错误", err);
                // The response keeps whatever it held before the exception, with the full
                // exception text replacing its content.
                reps.Content = new StringContent(err.ToString(), Encoding.UTF8);
            }

            return reps;

        }
        /// <summary>
        /// Builds a 302 to the success page and always reports status Paid as its numeric value.
        /// </summary>
        private HttpResponseMessage AfterOrderSuccess(OrderModel payOrder)
        {
             var resp = new HttpResponseMessage();

            string returnUrl = null;
            // PayRequestSource 0 returns to AlipayCallbackUrl. Any other value goes to
            // CatPayBackUrl, with areaID read from the CatAreaID setting.
            if (payOrder.PayRequestSource == 0) //非猫酷
            {
                returnUrl = string.Format("{0}?orderno={1}&tradeno={2}&status={3}", ConfigurationManager.AppSettings["AlipayCallbackUrl"].ToString().Trim(),
                               payOrder.OrderNo, payOrder.TradeNo, OrderStatus.Paid.ToString("D"));
            }
            else
            {
                string areaID = ConfigurationManager.AppSettings["CatAreaID"].ToString();
                returnUrl = string.Format("{0}?orderno={1}&tradeno={2}&status={3}&areaID={4}", ConfigurationManager.AppSettings["CatPayBackUrl"].ToString().Trim(),
                              payOrder.OrderNo, payOrder.TradeNo, OrderStatus.Paid.ToString("D"), areaID);
            }
         

            //构造跳转，将用户重定向到成功或失败页面
            resp = Request.CreateResponse(System.Net.HttpStatusCode.Found);
            // new Uri throws if the configured URL is not absolute. In Get this ends in the outer
            // catch.
            resp.Headers.Location = new Uri(returnUrl);
            return resp;
        }
        /// <summary>
        /// Always reports status Wait4Payment, with msg URL-encoded. Only PayRequestSource exactly
        /// 1 uses CatPayBackUrl and the order's own AreaID. A null order or any other source value
        /// falls back to AlipayCallbackUrl.
        /// </summary>
        private HttpResponseMessage AfterOrderFailed(OrderModel payOrder, string orderNo, string tradeNo, string msg)
        {
             var resp = new HttpResponseMessage();

            string returnUrl = null;
            if (payOrder != null && payOrder.PayRequestSource == 1) //猫酷
            {
                returnUrl = string.Format("{0}?orderno={1}&tradeno={2}&status={3}&areaID={4}&msg={5}",
                                ConfigurationManager.AppSettings["CatPayBackUrl"].ToString().Trim(),
                                orderNo, tradeNo, OrderStatus.Wait4Payment.ToString("D"), payOrder.AreaID, HttpUtility.UrlEncode(msg));
            }
            else
            {
                returnUrl = string.Format("{0}?orderno={1}&tradeno={2}&status={3}&msg={4}", ConfigurationManager.AppSettings["AlipayCallbackUrl"].ToString().Trim(),
                                orderNo, tradeNo, OrderStatus.Wait4Payment.ToString("D"), HttpUtility.UrlEncode(msg));
            }
            resp = Request.CreateResponse(System.Net.HttpStatusCode.Found);
            resp.Headers.Location = new Uri(returnUrl);
            return resp;
        }

        /// <summary>
        /// Returns the posted form fields as a dictionary, or null when the body is not form data
        /// or has no fields. Post treats null as "no parameters".
        /// </summary>
        private Dictionary<String, String> GetRequestPost()
        {
            int i = 0;
            Dictionary<String, String> requestParams = new Dictionary<String, String>();
            NameValueCollection coll = null;
            if (Request.Content.IsFormData())
            {
                var formFunc = Request.Content.ReadAsFormDataAsync();
                // Waits up to 5 s, but Result still blocks until the read finishes if that wait
                // runs out.
                formFunc.Wait(5000);
                coll = formFunc.Result;
            }
            if (coll == null || coll.Count == 0)
            {
                return null;
            }
            String[] requestItems = coll.AllKeys;
            for (i = 0; i < requestItems.Length; i++)
            {
                Logger.GetRoot().Debug(requestItems[i] + ":" + coll[requestItems[i]]);
                // Each field and its value is written to the debug log before being added.
                requestParams.Add(requestItems[i], coll[requestItems[i]]);
            }
            return requestParams;
        }

        /// <summary>
        /// Caches the query string parameters for the lifetime of this controller instance, so
        /// repeated lookups parse the URI once.
        /// </summary>
        private Dictionary<string, string> _urlParameters = null;
        /// <summary>
        /// Linear search over the cached parameters; returns null when the key is absent.
        /// </summary>
        private string QueryUrlParameter(string key)
        {
            var parms = GetUrlParameters();
            foreach (KeyValuePair<string, string> kv in parms)
            {
                if (kv.Key == key)
                {
                    return kv.Value;
                }
            }
            return null;
        }
        private Dictionary<string,string> GetUrlParameters()
        {
            if (_urlParameters != null)
            {
                return _urlParameters;
            }
            _urlParameters = HttpHelper.GetUrlParameters(Request.RequestUri);
            return _urlParameters;
        }

        /// <summary>
        /// Records a paid order in three stages: the charge calculator commit, then the order table
        /// update, then, for PayRequestSource 1, the remote park service. The first two throw on
        /// failure. The remote call only logs failures, so a local commit stands even if forwarding
        /// fails.
        /// </summary>
        private void CommitOrder(OrderModel payOrder, string sign, string inTime)
        {
            var parkFactory = new ParkFactory();

            var calculator = parkFactory.CreateCalculator();
            var param = new CommitParameter();
            param.Credential = payOrder.BarCode;
            // VoucherType 1 means a barcode credential; every other value is sent as a ticket.
            // BarCode also fills NumNo and CarNo.
            param.CredentialType = (payOrder.VoucherType == 1) ? CredentialType.Barcode : CredentialType.Ticket;
            param.CalcEndTime = payOrder.OutDate;
            param.NumNo = payOrder.BarCode;
            param.CarNo = payOrder.BarCode;
            param.InTime = payOrder.InDate;
            param.Aeceivable = payOrder.Receivable;
            param.PayAmount = payOrder.Amount;
            param.SourceFlag = payOrder.SourceFlag;

            payOrder.PayType = PayType.Alipay_Wap;
            param.PayType = payOrder.PayType;
            param.OrderNo = payOrder.OrderNo;
            // An empty trade time is replaced with now, so SubmitOrder and the remote call always
            // get a time.
            if (DateUtil.IsEmpty(payOrder.TradeTime))
            {
                payOrder.TradeTime = DateTime.Now;
            }
            // A failed Commit throws with the calculator's message, so the order update below
            // never runs for it.
            var result = calculator.Commit(param);
            if (!result.Success)
            {
                throw new Exception(result.Message);
            }
            if (!string.IsNullOrEmpty(param.OrderNo))
            {
                var orderService = parkFactory.GetService<IOrderService>();
                int rowsAffected = orderService.SubmitOrder(param.PayType, param.OrderNo, (double)payOrder.Receivable, (double)payOrder.Amount,
                    null, param.CalcEndTime, payOrder.TradeNo, payOrder.TradeTime, result.PayDateTime);
                // Zero affected rows means the order number matched no record. This is raised as
                // an error even though the calculator commit has already succeeded.
                if (rowsAffected == 0)
                {
                    Logger.GetRoot().Error("订单不存在");
                    throw new Exception("订单不存在");
                }
            }
            if (payOrder.PayRequestSource == 1)
            {
                try
                {
                    var proxy = WSProxyFactory.GetCAToneParkWebService();
                    var res = proxy.SubmitParkChargeInfo(Convert.ToInt32(ConfigurationManager.AppSettings["CatAreaID"].ToString()),
                        payOrder.PayType, payOrder.OrderNo,
                        (double)payOrder.Receivable, (double)payOrder.Amount,
                        sign, inTime,
                        payOrder.ChargeStartTime, payOrder.OutDate,
                        payOrder.TradeNo, payOrder.TradeTime);
                    if (res.ErrCode == 0)
                    {
                        Logger.GetRoot().Debug("向泊易平台提交订单成功: " + payOrder.TradeNo + ":" + payOrder.OrderNo);
                    }
                    else
                    {
                        Logger.GetRoot().Error("向泊易平台提交订单失败: " + payOrder.TradeNo + ":" + payOrder.OrderNo, new Exception(res.ErrMsg));
                    }
                }
                catch (Exception err)
                {
                    Logger.GetRoot().Error("向泊易平台提交订单失败: " + payOrder.TradeNo + ":" + payOrder.OrderNo, err);
                }
            }
        }

        /// <summary>
        /// Cancels locally by barcode and pay type first. Then, for PayRequestSource 1, it tells
        /// the remote park service. Remote errors are only logged, never thrown back to the caller.
        /// </summary>
        private void CancelOrder(OrderModel payOrder, string sign, string inTime)
        {
            Pay_Order.Instance().CancelOrder(payOrder.BarCode, payOrder.PayType);

             if (payOrder.PayRequestSource == 1)
            {
                try
                {
                    var proxy = WSProxyFactory.GetCAToneParkWebService();
                    var res = proxy.CancelOrder(Convert.ToInt32(ConfigurationManager.AppSettings["CatAreaID"].ToString()),
                      payOrder.OrderNo, sign, inTime);
                    if (res.ErrCode == 0)
                    {
                        Logger.GetRoot().Debug("向泊易平台取消订单成功: " + payOrder.TradeNo + ":" + payOrder.OrderNo);
                    }
                    else
                    {
                        Logger.GetRoot().Error("向泊易平台取消订单失败: " + payOrder.TradeNo + ":" + payOrder.OrderNo, new Exception(res.ErrMsg));
                    }
                }
                catch (Exception err)
                {
                    Logger.GetRoot().Error("向泊易平台取消订单失败: " + payOrder.OrderNo, err);
                }
            }
            
        }
    }
}
