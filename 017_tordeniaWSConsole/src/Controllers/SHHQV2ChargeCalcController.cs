/*
 * Handles a parking-fee query. Post logs the body, ValidateData checks required fields, the
 * vehicle type, the park ID against SHHQV2Config and a sign header, and QueryFee builds the reply.
 * QueryFee finds the plate's current entry record, saves the first discount from SHHQV2Service as
 * an OtherSysDiscountModel, then gets the charge from CaCenterUtil and converts its yuan amounts
 * to integer cents. Validation failures throw and become ErrCode 500 in Post, while lookup
 * failures return 501 or 502 directly. Either way the result is serialized with ToJObject2 and
 * logged.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Web.Http;
using tordenia.os.Custom.SHHQV2;
using tordenia.os.Park.Car;
using tordenia.os.Util;
using tordenia.os.Util.CaCenter;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using tordenia.os.Park.OtherSysDiscount;
using tordenia.os.Park.Card;
using HttpResponseException = tordenia.os.Util.HttpResponseException;

namespace tordenia.WSConsole.Controllers
{
    /// <summary>
    /// 查询费用信息
    /// </summary>
    public class SHHQV2ChargeCalcController : ApiController
    {
        private readonly CarService _carService;

        public SHHQV2ChargeCalcController()
        {
            _carService = ObjectFactory.GetService<CarService>();
        }

        [HttpPost]
        public object Post([FromBody] JObject req)
        {
            // Created up front so the catch blocks have an object to fill when ValidateData or
            // QueryFee throws before assignment.
            var result = new ResResult();
            try
            {
                var reqStr = req.ToString(Formatting.None);
                Logger.GetRoot().Info($"上海进博会-停车缴费信息查询的请求:{Request.RequestUri.OriginalString}\r\n{reqStr}");

                ValidateData(req);

                result = QueryFee(req);
            }
            catch (HttpResponseException err)
            {
                // Expected validation errors get no error log of their own, unlike unexpected
                // exceptions below; both still appear in the response log.
                result.ErrCode = 500;
                result.Success = false;
                result.ErrMsg = err.Message;
            }
            catch (Exception err)
            {
                result.ErrCode = 500;
                result.Success = false;
                result.ErrMsg = err.Message;
                Logger.GetRoot().Error("上海进博会-停车缴费信息查询失败", err);
            }

            var resJson = result.ToJObject2();
            Logger.GetRoot().Info($"上海进博会-停车缴费信息查询的应答:{resJson.ToString(Formatting.None)}");

            return resJson;
        }

        private void ValidateData(JObject req)
        {
            if (req["parkingId"] == null || req["parkingId"].ToString() == "")
            {
                throw new HttpResponseException("场库编号为空");
            }

            if (req["plateId"] == null || req["plateId"].ToString() == "")
            {
                throw new HttpResponseException("车牌号码为空");
            }

            if (req["vehicleType"] == null || req["vehicleType"].ToString() == "")
            {
                throw new HttpResponseException("车型为空");
            }

            var parkID = req["parkingId"].ToString();
            var plateID = req["plateId"].ToString();
            var vehicleType = req["vehicleType"].ToString();

            // vehicleType is compared as text, so "1" and "2" pass, while "01" or " 1" are
            // rejected.
            if (vehicleType != "1" && vehicleType != "2")
            {
                throw new HttpResponseException("车型只能为1或2");
            }

            if (SHHQV2Config.ParkID != parkID)
            {
                throw new HttpResponseException("场库编号错误");
            }

            IEnumerable<string> signVal;
            // When the header is absent, TryGetValues leaves signVal null, and the next check
            // reports an empty signature.
            Request.Headers.TryGetValues("sign", out signVal);
            if (signVal == null || string.IsNullOrEmpty(signVal.FirstOrDefault()))
            {
                throw new HttpResponseException("签名为空");
            }

            var sign = signVal.FirstOrDefault();
            // The signature is checked against the content returned by HttpHelper.GetHttpContent
            // using the configured password, not against the parsed JObject.
            var reqStr = HttpHelper.GetHttpContent(Request);
            //验证签名
            if (!LORRADORUtil.ValidateSign(SHHQV2Config.Password, reqStr, sign))
            {
                throw new HttpResponseException("请求包签名错误");
            }
        }

        private ResResult QueryFee(JObject req)
        {
            var result = new ResResult();

            var plateID = req["plateId"].ToString();

            //优惠金额
            var reduceMoney = 0;
            //优惠后的费用
            var totalMoney = 0;
            //当次优惠时长
            var reduceTime = 0;
            //优惠编码
            var reduceCode = "";
            //应收金额
            var dueMoney = 0;


            //根据车牌获取当前计费的入场记录
            var carIn = _carService.GetCurrCarInByLicensePlate(plateID);
            // No current entry gives 501 and an empty ThirdBusinessId gives 502. These early
            // returns leave Success untouched and Data null.
            if (carIn == null)
            {
                result.ErrCode = 501;
                result.ErrMsg = "未找到入场记录";
                return result;
            }

            if (string.IsNullOrEmpty(carIn.ThirdBusinessId))
            {
                result.ErrCode = 502;
                result.ErrMsg = "数据缺失";
                return result;
            }

            OtherSysDiscountModel otherSysDiscount = null;
            //优惠服务
            var svc = ObjectFactory.GetService<SHHQV2Service>();
            var discountsResult = svc.GetDiscounts(SHHQV2Config.ParkID, plateID);
            // Discounts apply only when the lookup succeeds with data. A failed lookup is not an
            // error, and the fee is then quoted without reduction.
            if (discountsResult.ErrCode == 0 && discountsResult.Data != null)
            {
                var discounts = discountsResult.Data["reducesList"] as JArray;

                if (discounts != null && discounts.Count > 0)
                {
                    //获取一码多车车辆tag
                    var cardSvc = ObjectFactory.GetService<CardService>();
                    var card = cardSvc.GetCard(carIn.CardNo);
                    // The tag is the card's CardID when the card is found, otherwise the entry's
                    // CardNo, so entries under the same card resolve to the same tag.
                    var cardTag = card != null ? card.CardID : carIn.CardNo;

                    //要保存的优惠数据
                    otherSysDiscount = new OtherSysDiscountModel(carIn.SeqNo, carIn.CardNo, cardTag, int.Parse(req["vehicleType"].ToString()), discounts[0]);

                    // Unused discounts for this tag are deleted before saving, so after each query
                    // only the first entry of reducesList stays pending for the card; later
                    // entries are ignored.
                    var otherSysDiscountSvc = ObjectFactory.GetService<OtherSysDiscountService>();
                    //删除之前未使用的优惠
                    otherSysDiscountSvc.DeleteUnusedByCardId(cardTag);

                    //保存优惠券
                    otherSysDiscountSvc.Save(otherSysDiscount);
                }
               
            }

            var t = CaCenterUtil.CalcParkChargeInfo(CaCenterUtil.ServerAddress, CaCenterUtil.PrivateKey, 1, plateID, "");
            if (!t.Status)
            {
                // A failed calculation passes on its own code but falls back to 500 when that code
                // is 0, so the reply never shows a failure with code 0.
                result.ErrCode = t.Code == 0 ? 500 : t.Code;
                result.ErrMsg = t.Message;
                result.Success = false;
                return result;
            }

            //原费用
            var originTotal = Convert.ToInt32(Convert.ToDouble(t.Data["amount"].ToString()) * 100);
            // Amounts arrive in yuan and are scaled to cents, so an amount of "12.50" becomes
            // 1250. With a saved discount, totalMoney comes from parkcost while dueMoney stays the
            // undiscounted amount. Without one, both equal amount and the reduce fields stay 0 and
            // empty.
            if (otherSysDiscount != null)
            {
                totalMoney = Convert.ToInt32(Convert.ToDouble(t.Data["parkcost"].ToString()) * 100);
                
                reduceMoney = Convert.ToInt32(otherSysDiscount.DiscountMoney * 100);
                reduceTime = otherSysDiscount.DiscountTime;
                reduceCode = otherSysDiscount.ReduceCode;
            }
            else
            {
                totalMoney = originTotal;
            }
            dueMoney = originTotal;

            result.Data = new JObject();
            result.Data["parkingId"] = SHHQV2Config.ParkID;
            //订单id(停车费订单号、缴费订单号)
            result.Data["businessId"] = carIn.ThirdBusinessId;
            // orderNo is preferred; calcId is used when orderNo is absent.
            result.Data["orderId"] = t.Data["orderNo"] != null ? t.Data["orderNo"].ToString() : t.Data["calcId"].ToString();
            result.Data["plateId"] = plateID;
            result.Data["vehicleType"] = req["vehicleType"];
            result.Data["arrivedTime"] = DateUtil.GetTimestampMs(carIn.InDate);
            //总金额
            result.Data["totalMoney"] = totalMoney;
            //减免金额
            result.Data["reduceMoney"] = reduceMoney;
            result.Data["reduceTime"] = reduceTime;
            result.Data["reduceCode"] = reduceCode;
            //应收金额
            result.Data["dueMoney"] = dueMoney;
            // The quote stays valid for 25 minutes after the calculation end time, so a
            // calcendtime of 10:00 gives 10:25, sent as milliseconds.
            result.Data["validityQuoteTime"] = DateUtil.GetTimestampMs(DateUtil.FromLong(t.Data["calcendtime"].ToString()).AddMinutes(25));
            result.Data["remark"] = "";
            result.Data["dataTime"] = DateUtil.CreateTimestampMs();
            result.ErrMsg = "success";

            return result;
        }
    }
}
