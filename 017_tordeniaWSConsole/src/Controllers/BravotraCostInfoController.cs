/*
 * Answers a parking-fee query. The JSON body is copied into a BravotraCostInfoReq and saved
 * through BravotraService.SetCostInfo. The fee is then calculated through
 * CaCenterUtil.CalcParkChargeInfo and mapped into a BravotraCostInfoResp. Each stage has its own
 * result code: 1 for an empty body, 2 for bad input or no identifier, 3 for a failed save, 4 for a
 * failed fee query and 0 for success. Every result passes through ReturnBravotraRes, which logs
 * it.
 */
using tordenia.os.Custom.Bravotra;
using tordenia.os.Park.Car;
using tordenia.os.Util;
using tordenia.os.Util.CaCenter;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Web.Http;

namespace tordenia.WSConsole.Controllers
{
    /// <summary>
    /// 停车查费控制器。
    /// </summary>
    public class BravotraCostInfoController : ApiController
    {
        readonly CarService _carService;

        readonly BravotraService _bravotraService;

        /// <summary>
        /// 构造函数。
        /// </summary>
        public BravotraCostInfoController()
        {
            _carService = ObjectFactory.GetService<CarService>();
            _bravotraService = ObjectFactory.GetService<BravotraService>();
        }

        /// <summary>
        /// 停车查费。
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        [HttpPost]

        public BravotraResult Post([FromBody]JObject req)
        {
            Logger.GetRoot().InfoFormat("参数：{0}",JsonConvert.SerializeObject(req));

            if(req == null)
                return ReturnBravotraRes(new BravotraResult() { code = 1,msg = "参数为空"});

            BravotraCostInfoReq info = ConvertToCostInfo(req);
            // Because && binds tighter than ||, the request is rejected when info is null or when
            // both plateNo and userUniqCode are empty; either one alone is enough.
            if(info == null || string.IsNullOrEmpty(info.plateNo) && string.IsNullOrEmpty(info.userUniqCode))
                return ReturnBravotraRes(new BravotraResult() { code = 2, msg = "参数缺失或错误" });

            BravotraResult result = _bravotraService.SetCostInfo(info);
            // Only code -1 counts as a failed save; any other code goes on to the fee query.
            if(result.code == -1)
                return ReturnBravotraRes(new BravotraResult() { code = 3, msg = "保存失败" });

            BravotraCostInfoResp resp = QueryFee(info);
            if (resp == null)
                return ReturnBravotraRes(new BravotraResult() { code = 4, msg = "查费失败" });

            return ReturnBravotraRes(new BravotraResult() { code = 0, msg = "操作成功",data = resp});
        }

        /// <summary>
        /// 转换实体。
        /// </summary>
        /// <returns></returns>
        private BravotraCostInfoReq ConvertToCostInfo(JObject req)
        {
            try
            {
                BravotraCostInfoReq info = new BravotraCostInfoReq();
                // Each field is copied only when its property is present; absent ones keep their
                // default value.
                if(req.Property("factoryCode") != null)
                    info.factoryCode = req["factoryCode"].ToString();
                if (req.Property("plateNo") != null)
                    info.plateNo = req["plateNo"].ToString();
                if (req.Property("userUniqCode") != null)
                    info.userUniqCode = req["userUniqCode"].ToString();
                if(req.Property("laneCode") != null)
                    info.laneCode = req["laneCode"].ToString();
                if(req.Property("couponList") != null)
                {
                    info.couponList = new List<BravotraCoupon>();
                    JToken[] tokens = req["couponList"].ToArray();
                    foreach(JToken param in tokens)
                    {
                        BravotraCoupon coupon = new BravotraCoupon();
                        // Every coupon must carry all four fields. A missing one gives null,
                        // ToString throws, and the whole conversion returns null, which Post turns
                        // into code 2.
                        coupon.couponName = param["couponName"].ToString();
                        coupon.couponCode = param["couponCode"].ToString();
                        coupon.couponType = param["couponType"].ToString();
                        coupon.couponValue = param["couponValue"].ToString();
                        info.couponList.Add(coupon);              
                    }
                }
                return info;
            }
            catch(Exception ex)
            {
                // Only the stack trace is logged, not the exception message.
                Logger.GetRoot().ErrorFormat("参数错误：{0}",ex.StackTrace);
                return null;
            }
        }

        /// <summary>
        /// 查询停车费用。
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        private BravotraCostInfoResp QueryFee(BravotraCostInfoReq info)
        {
            BravotraCostInfoResp resp = new BravotraCostInfoResp();            
            // When plateNo is empty, userUniqCode is used as the plate for the fee calculation.
            string plateNo = info.plateNo;
            if(string.IsNullOrEmpty(plateNo))
            {
                plateNo = info.userUniqCode;
            }

            //查询实时缴费信息
            ResJsonPacket res = CaCenterUtil.CalcParkChargeInfo(
                CaCenterUtil.ServerAddress,
                CaCenterUtil.PrivateKey,
                1,
                plateNo,
                "",0,0,0);
            if (res.Status == false)
            {
                return null;
            }

            // The entry record is looked up by the request's own plateNo, not by the fallback
            // value, and resp.plateNo also uses the original field.
            CarInDetailModel carInDetailInfo = _carService.GetCurrCarInDetailByLicensePlate(info.plateNo);
            // The fee data is parsed again as JSON. There is no catch in this method or in Post,
            // so a missing parkcost, amount, parktime, entertime or calcstarttime field makes the
            // conversions below throw out of the action.
            JObject jObj = (JObject)JsonConvert.DeserializeObject(res.Data.ToString());

            resp.factoryName = BravotraConfig.FactoryName;
            resp.factoryCode = BravotraConfig.FactoryName;
            resp.plateNo = info.plateNo;
            if(jObj.Property("orderNo") != null)
            {
                resp.parkingCode = jObj["orderNo"].ToString();
            }
            resp.leaveTime = "";
            // parkcost is multiplied by 100 and rounded to an int; for example "12.5" gives 1250.
            resp.cost = Convert.ToInt32(Convert.ToDouble(jObj["parkcost"].ToString()) * 100);
            resp.shouldPayCost = Convert.ToInt32(Convert.ToDouble(jObj["parkcost"].ToString()) * 100);
            // paidCost is always 0, leaveTime is always empty, and carType is always "1".
            resp.paidCost = 0;
            // The discount is parkcost minus amount, times 100; for example parkcost 12.5 and
            // amount 10 give 250.
            resp.discountedCost = Convert.ToInt32((Convert.ToDouble(jObj["parkcost"].ToString()) - Convert.ToDouble(jObj["amount"].ToString())) * 100);
            resp.parkingTime = Convert.ToInt32(jObj["parktime"].ToString());
            resp.carInDate = jObj["entertime"].ToString();
            resp.chargeDate = jObj["calcstarttime"].ToString();
            resp.carType = "1";
            // The photo is left empty when no current entry record is found.
            resp.carImg = carInDetailInfo != null ? carInDetailInfo.InPhoto : "";

            return resp;

        }

        /// <summary>
        /// 返回。
        /// </summary>
        /// <param name="res"></param>
        /// <returns></returns>
        private BravotraResult ReturnBravotraRes(BravotraResult res)
        {
            // Code 0 is logged at Info level and every other code at Error level; res is returned
            // unchanged.
            if (res.code == 0)
            {
                Logger.GetRoot().InfoFormat("code:[{0}, msg:[{1}]]", res.code, res.msg);
            }
            else
            {
                Logger.GetRoot().ErrorFormat("code:[{0}, msg:[{1}]]", res.code, res.msg);
            }
            return res;
        }
    }
}
