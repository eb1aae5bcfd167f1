/*
 * Receives a pushed notice of a completed platform payment, records it, and answers with a JSON
 * result. Post logs the raw body and runs ValidateData, which throws HttpResponseException on the
 * first missing, malformed or unsigned field. It then runs CommitFee, which either submits the
 * charge through CaCenterUtil or marks the order abnormal. Every outcome, including thrown
 * exceptions, becomes a ResResult that is returned as JSON rather than as an HTTP error status.
 */
using tordenia.os.Custom.SHHQV2;
using tordenia.os.Park.Order;
using tordenia.os.Util;
using tordenia.os.Util.CaCenter;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Web.Http;
using HttpResponseException = tordenia.os.Util.HttpResponseException;

namespace tordenia.WSConsole.Controllers
{
    public class SHHQV2ChargePayController : ApiController
    {
        private readonly OrderService _orderService;

        public SHHQV2ChargePayController() { 
            _orderService = ObjectFactory.GetService<OrderService>();
        }

        /**
         * 平台成功支付纪录通知
         */
        [HttpPost]
        public object Post([FromBody]JObject req)
        {
            // Created before the try so that the catch blocks can fill in this same object when
            // validation or commit throws.
            ResResult result = new ResResult();
            try
            {
                var reqstr = req.ToString(Newtonsoft.Json.Formatting.None);

                Logger.GetRoot().Info($"上海进博会-平台成功支付纪录通知的请求:{Request.RequestUri.OriginalString}\r\n{reqstr}");

                ValidateData(req);

                result = CommitFee(req);
            }
            catch (HttpResponseException hre)
            {
                // Validation failures land here with ErrCode 500 and their message, and are not
                // logged as errors, unlike the general catch below.
                result.ErrCode = 500;
                result.Success = false;
                result.ErrMsg = hre.Message;
            }
            catch (Exception ex)
            {
                // Any other exception, such as a parse failure in CommitFee, also yields ErrCode
                // 500 and is logged together with the exception.
                result.ErrCode = 500;
                result.Success = false;
                result.ErrMsg = ex.Message;
                Logger.GetRoot().Error($"上海进博会-平台成功支付纪录通知失败", ex);
            }
            JObject res = result.ToJObject2();
            Logger.GetRoot().Info($"上海进博会-平台成功支付纪录通知的应答:{res.ToString(Newtonsoft.Json.Formatting.None)}");
            return res;
        }

        private void ValidateData(JObject req)
        {
            if (req["parkingId"] == null || req["parkingId"].ToString() == "")
                throw new HttpResponseException("场库编号为空");
            // Compared as an exact string against the configured park ID, so a request for any
            // other park is rejected.
            if (SHHQV2Config.ParkID != req["parkingId"].ToString())
                throw new HttpResponseException("场库编号错误");

            if (req["orderId"] == null || req["orderId"].ToString() == "")
                throw new HttpResponseException("订单号为空");

            if (req["plateId"] == null || req["plateId"].ToString() == "")
                throw new HttpResponseException("车牌号码为空");

            int pm = 0;
            if (req["payMoney"] == null || req["payMoney"].ToString() == "")
                throw new HttpResponseException("付款金额为空");
            if (!int.TryParse(req["payMoney"].ToString(), out pm))
                throw new HttpResponseException("付款金额无效");

            // payStatus and payType are only checked for presence here; CommitFee parses them with
            // int.Parse, so a non-numeric value ends up in Post's general catch.
            if (req["payStatus"] == null || req["payStatus"].ToString() == "")
                throw new HttpResponseException("支付状态为空");
            if (req["payType"] == null || req["payType"].ToString() == "")
                throw new HttpResponseException("支付类型为空");

            long pt = 0;
            if (req["payTime"] == null || req["payTime"].ToString() == "")
                throw new HttpResponseException("支付时间为空");
            if (!long.TryParse(req["payTime"].ToString(), out pt))
                throw new HttpResponseException("支付时间无效");

            IEnumerable<string> sign;
            Request.Headers.TryGetValues("sign", out sign);
            if (sign == null || string.IsNullOrEmpty(sign.FirstOrDefault()))
                throw new HttpResponseException("签名为空");
            // The signature is checked over the raw HTTP body from HttpHelper.GetHttpContent, not
            // over the re-serialized JObject, using the configured password; only the first sign
            // header value is used.
            if (!LORRADORUtil.ValidateSign(SHHQV2Config.Password, HttpHelper.GetHttpContent(Request), sign.FirstOrDefault()))
                throw new HttpResponseException("请求包签名错误");
        }

        private ResResult CommitFee(JObject req)
        {
            ResResult result = new ResResult();
            
            string orderId = req["orderId"].ToString();
            string palteId = req["plateId"].ToString();
            // For example, 1250 becomes 1250 / 100.0 = 12.5.
            decimal payMoney = Convert.ToDecimal(int.Parse(req["payMoney"].ToString())/100.0); //单位：分
            int payStatus = int.Parse(req["payStatus"].ToString());
            int payType = int.Parse(req["payType"].ToString());
            DateTime payTime = DateUtil.FromTimestampMs(long.Parse(req["payTime"].ToString())); //单位: 毫秒

            // Maps the platform's payment type code to the local code before it is passed on.
            payType = LORRADORConverter.ConvertToLocalPayType(payType);

            // Status 1 submits the charge; any other status marks the order abnormal and still
            // answers success.
            if (payStatus == 1)
            {
                var caRes = CaCenterUtil.CommitParkChargeInfo(CaCenterUtil.ServerAddress, CaCenterUtil.PrivateKey,
                    1, palteId, payMoney, payType, orderId, payTime);
                if (!caRes.Status)
                {
                    // A zero code from CaCenter is reported as 500, so this failure path does not
                    // return ErrCode 0.
                    result.ErrCode = caRes.Code == 0 ? 500 : caRes.Code;
                    result.ErrMsg = caRes.Message;
                    result.Success = false;
                    return result;
                }
            }
            else
            {
                _orderService.UpdateOrderStatus(orderId, os.Common.OrderStatus.Abnormal);
            }
            result.ErrMsg = "success";
            result.Success = true;
            return result;
        }
        
    }
}
