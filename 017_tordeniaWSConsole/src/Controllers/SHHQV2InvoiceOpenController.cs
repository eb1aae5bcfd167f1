/*
 * A Web API endpoint that returns a plate's paid parking charges that have no invoice yet. Post
 * first validates the body: parkingId must match SHHQV2Config.ParkID, plateId must be present, and
 * the sign header must match the request content under the configured password. Only after that
 * does OpenInvoice query DealService and build one JSON item per charge. Validation failures and
 * other exceptions both become ErrCode 500 carrying the message, and the final ResResult is logged
 * and returned as a JObject.
 */
using System;
using System.Linq;
using System.Web.Http;
using tordenia.os.Custom.SHHQV2;
using tordenia.os.Park.Deal;
using tordenia.os.Util;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using HttpResponseException = tordenia.os.Util.HttpResponseException;

namespace tordenia.WSConsole.Controllers
{
    public class SHHQV2InvoiceOpenController : ApiController
    {
        private readonly DealService _dealService;

        public SHHQV2InvoiceOpenController()
        {
            _dealService = ObjectFactory.GetService<DealService>();
        }

        [HttpPost]
        public object Post([FromBody] JObject req)
        {
            var resResult = new ResResult();
            try
            {
                // The body is serialized before validation, so a null body throws here and is
                // reported as error 500.
                var reqJson = req.ToString(Formatting.None);
                Logger.GetRoot().Info($"示例展会-发票开具请求的请求:{Request.RequestUri.OriginalString}\r\n{reqJson}");

                ValidateData(req);
                resResult = OpenInvoice(req);
            }
            catch (HttpResponseException ex)
            {
                // Validation messages are returned without a log entry. The general catch below
                // also logs the exception.
                resResult.ErrCode = 500;
                resResult.Success = false;
                resResult.ErrMsg = ex.Message;
            }
            catch (Exception ex)
            {
                resResult.ErrCode = 500;
                resResult.Success = false;
                resResult.ErrMsg = ex.Message;
                Logger.GetRoot().Error("示例展会-发票开具请求失败", ex);
            }

            var ret = resResult.ToJObject2();
            Logger.GetRoot().Info($"示例展会-发票开具请求的应答:{ret.ToString(Formatting.None)}");
            return ret;
        }

        private void ValidateData(JObject req)
        {
            if (req["parkingId"] == null || req["parkingId"].ToString() == "")
            {
                throw new HttpResponseException("场库编号为空");
            }
            if (SHHQV2Config.ParkID != req["parkingId"].ToString())
            {
                throw new HttpResponseException("场库编号错误");
            }

            if (req["plateId"] == null || req["plateId"].ToString() == "")
            {
                throw new HttpResponseException("车牌号码为空");
            }

            var headers = Request.Headers.GetValues("sign");
            if (headers == null || string.IsNullOrEmpty(headers.FirstOrDefault()))
            {
                throw new HttpResponseException("签名为空");
            }

            var sign = headers.FirstOrDefault();

            // The signature is checked over the request content read through HttpHelper. Because
            // the field checks run first, a wrong parkingId is reported before a wrong signature.
            var httpContent = HttpHelper.GetHttpContent(Request);

            if (!LORRADORUtil.ValidateSign(SHHQV2Config.Password, httpContent, sign))
            {
                throw new HttpResponseException("请求包签名错误");
            }
        }

        private ResResult OpenInvoice(JObject req)
        {
            var ret = new ResResult()
            {
                Success = true
            };

            var jArray = new JArray();

            var plateId = req["plateId"].ToString();

            var chargeList = _dealService.GetUnopenedParkChargeList4SHHQV2(plateId);

            // When nothing is found, the result still has Success true and an empty Data array;
            // only ErrMsg tells the caller.
            if (chargeList == null || chargeList.Count == 0)
            {
                ret.Data = jArray;
                ret.ErrMsg = "未找到停车缴费信息";
                return ret;
            }


            foreach (var charge in chargeList)
            {
                // Charges without a PayType are left out of the array.
                if (!charge.PayType.HasValue)
                {
                    continue;
                }

                // payMoney is in hundredths, so an Amount of 12.5 becomes 1250. payTime is the
                // charge time as a millisecond timestamp.
                var jItem = new JObject
                {
                    ["businessId"] = charge.ThirdBusinessId,
                    ["orderId"] = charge.BillSN,
                    ["payMoney"] = Convert.ToInt32(charge.Amount * 100),
                    ["payType"] = LORRADORConverter.ConvertToPayType(charge.PayType.Value),
                    ["payTime"] = DateUtil.GetTimestampMs(charge.ChargeDateTime)
                };

                jArray.Add(jItem);
            }

            ret.Data = jArray;
            ret.ErrMsg = "success";
            return ret;
        }
    }
}
