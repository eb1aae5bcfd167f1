/*
 * Handles a payment notification for a parking order through Web API. Post logs the request
 * without its key field, converts the JSON into a LormetecPayParkingFeeRequest and looks up the
 * order by orderNo. It then commits the charge through CaCenterUtil.CommitParkChargeInfo, and on
 * success records the external order number, pay time and pay type name with OrderService. The
 * reply carries resCode 0 and the parking duration in minutes, or resCode 1 with a message on any
 * failure.
 */
using tordenia.os.Custom.Lormetec;
using tordenia.os.Park.Order;
using tordenia.os.Util;
using tordenia.os.Util.CaCenter;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Web.Http;

namespace tordenia.WSConsole.Controllers
{
    public class LormetecPayParkingFeeController : ApiController
    {
        /// <summary>
        /// Accepts both POST and GET with the body bound to a JObject; any exception inside is
        /// caught and returned as resCode 1 with the exception message.
        /// </summary>
        [HttpPost, HttpGet]
        public LormetecPayParkingFeeResponse Post([FromBody]JObject req)
        {
            LormetecPayParkingFeeResponse response = new LormetecPayParkingFeeResponse();
            OrderService orderSvc = ObjectFactory.GetService<OrderService>();
            os.Park.Car.CarService carSvc = ObjectFactory.GetService<os.Park.Car.CarService>();
            try
            {
                // A deep clone is logged so the key field can be stripped from the logged copy
                // while the request itself keeps it.
                JObject logReq = null == req ? null : (JObject)req.DeepClone();
                if (null != logReq)
                {
                    logReq.Remove("key");
                }
                Logger.GetRoot().InfoFormat("昆山智慧停车费支付参数：{0}", JsonConvert.SerializeObject(logReq));
                if (req == null)
                {
                    return new LormetecPayParkingFeeResponse("1", "请求参数为空");
                }
                // On bad input the conversion logs and returns null; the next line then throws and
                // the outer catch answers with resCode 1.
                LormetecPayParkingFeeRequest lormetecPayParkingFeeRequest = ConvertToLormetecPayParkingFee(req);
                var order = orderSvc.GetOrder(lormetecPayParkingFeeRequest.orderNo);
                if (order == null)
                {
                    return new LormetecPayParkingFeeResponse("1", "停车费支付!没有对应订单信息!");
                }
                // Integer amounts are cast to decimal and divided by 100, e.g. payableAmount 1250
                // becomes 12.50; when amount is 0, null is passed instead of the order number in
                // that slot.
                ResJsonPacket res = CaCenterUtil.CommitParkChargeInfo(CaCenterUtil.ServerAddress,
                    CaCenterUtil.PrivateKey,
                    1,
                    order.LicensePlate,
                    order.OutDate,
                    order.CardNo,
                    order.LicensePlate,
                    order.InDate,
                    //实收费
                    (decimal)lormetecPayParkingFeeRequest.payableAmount / 100,
                    //优惠减免
                    (decimal)(lormetecPayParkingFeeRequest.amount) / 100,
                    10,
                    lormetecPayParkingFeeRequest.amount == 0 ? null : order.OrderNo,
                    0,
                    order.OrderNo,
                    string.IsNullOrWhiteSpace(lormetecPayParkingFeeRequest.payTime) ? DateTime.Now : DateTime.Parse(lormetecPayParkingFeeRequest.payTime),
                    0,
                    0);
                if (res.Status)
                {
                    // Pay time falls back to the current time when payTime is missing or blank,
                    // the same rule used for the charge commit above.
                    orderSvc.UpdateCloudOrderInfo(order.CardInId, order.OrderNo, lormetecPayParkingFeeRequest.outOrderNo,
                        string.IsNullOrWhiteSpace(lormetecPayParkingFeeRequest.payTime) ? DateTime.Now :
                        DateTime.Parse(lormetecPayParkingFeeRequest.payTime), LormetecConfig.GetPaytypeName(lormetecPayParkingFeeRequest.payType));
                    // Duration is OutDate minus InDate, truncated to whole minutes by the cast:
                    // 150.7 minutes gives 150.
                    var parkingTime = order.OutDate - order.InDate;
                    response.resCode = "0";
                    response.data = ObjectFactory.JsonSerialize<LormetecPayParkingFeeResponseData>(new LormetecPayParkingFeeResponseData { parkingTime = (long)parkingTime.TotalMinutes });
                }
                else
                {
                    return new LormetecPayParkingFeeResponse("1", res.Message);
                }
            }
            catch (Exception ex)
            {
                response.resCode = "1";
                response.resMsg = ex.Message;
            }
            return response;
        }

        /// <summary>
        /// Required fields are read with req[...].ToString(), so a missing field or a non-numeric
        /// value throws; the stack trace is logged and null is returned.
        /// </summary>
        private LormetecPayParkingFeeRequest ConvertToLormetecPayParkingFee(JObject req)
        {
            try
            {
                LormetecPayParkingFeeRequest lormetecPayParkingFeeRequest = new LormetecPayParkingFeeRequest();
                lormetecPayParkingFeeRequest.appId = req["appId"].ToString();
                lormetecPayParkingFeeRequest.key = req["key"].ToString();
                lormetecPayParkingFeeRequest.parkId = Convert.ToInt32(req["parkId"].ToString());
                lormetecPayParkingFeeRequest.serviceCode = req["serviceCode"].ToString();
                lormetecPayParkingFeeRequest.ts = req["ts"].ToString();
                lormetecPayParkingFeeRequest.reqId = req["reqId"].ToString();
                lormetecPayParkingFeeRequest.orderNo = req["orderNo"].ToString();
                lormetecPayParkingFeeRequest.payableAmount = Convert.ToInt32(req["payableAmount"].ToString());
                lormetecPayParkingFeeRequest.amount = Convert.ToInt32(req["amount"].ToString());
                lormetecPayParkingFeeRequest.payType = Convert.ToInt32(req["payType"].ToString());
                lormetecPayParkingFeeRequest.payMethod = Convert.ToInt32(req["payMethod"].ToString());
                lormetecPayParkingFeeRequest.freeMoney = Convert.ToInt32(req["freeMoney"].ToString());
                lormetecPayParkingFeeRequest.freeTime = Convert.ToInt32(req["freeTime"].ToString());

                // payTime and outOrderNo are optional and stay unset when absent or blank.
                if (req["payTime"] != null
                    && !string.IsNullOrWhiteSpace(req["payTime"].ToString()))
                {
                    lormetecPayParkingFeeRequest.payTime = req["payTime"].ToString();
                }
                if (req["outOrderNo"] != null
                    && !string.IsNullOrWhiteSpace(req["outOrderNo"].ToString()))
                {
                    lormetecPayParkingFeeRequest.outOrderNo = req["outOrderNo"].ToString();
                }
                // freeDetail is parsed only when freeMoney or freeTime is positive, and it must
                // then be present, or the whole conversion fails.
                if ((lormetecPayParkingFeeRequest.freeMoney > 0 || lormetecPayParkingFeeRequest.freeTime > 0))
                {
                    lormetecPayParkingFeeRequest.freeDetail = new FreeDetailData ();
                    lormetecPayParkingFeeRequest.freeDetail = JsonConvert.DeserializeObject<FreeDetailData>(req["freeDetail"].ToString());
                }
                return lormetecPayParkingFeeRequest;
            }
            catch (Exception ex)
            {
                Logger.GetRoot().ErrorFormat("昆山智慧停车费支付参数错误：{0}", ex.StackTrace);
                return null;
            }
        }
    }
}
