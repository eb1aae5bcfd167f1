/*
 * Exposes a Web API POST endpoint that receives a parking payment notice as raw JSON. Post parses
 * the body into a BravotraCostPayReq and records it through BravotraService.SetCostPay. The
 * private SetCostPay then asks CaCenterUtil for the vehicle's current charge and commits the
 * payment against it. Result codes are 1 for an empty body, 2 for missing or malformed fields, 3
 * when the service returns -1, 4 when the charge lookup or commit fails, and 0 for success. money
 * is treated as hundredths of the charge amount: it is divided by 100 before commit and compared
 * against the charge times 100.
 */
using tordenia.os.Custom.Bravotra;
using tordenia.os.Park.Car;
using tordenia.os.Park.Order;
using tordenia.os.Util;
using tordenia.os.Util.CaCenter;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Http;

namespace tordenia.WSConsole.Controllers
{
    public class BravotraCostPayController : ApiController
    {
        private readonly CarService _carService;
        private readonly OrderService _orderService;
        private readonly BravotraService _bravotraService;
        public BravotraCostPayController()
        {
            _carService = ObjectFactory.GetService<CarService>();
            _orderService = ObjectFactory.GetService<OrderService>();
            _bravotraService = ObjectFactory.GetService<BravotraService>();
        }

        [HttpPost]
        public BravotraResult Post([FromBody]JObject req)
        {
            Logger.GetRoot().InfoFormat("参数：{0}", JsonConvert.SerializeObject(req));
            if (req == null)
            {
                return ReturnBravotraRes(new BravotraResult() { code = 1, msg = "参数为空" });
            }
            BravotraCostPayReq bravotraReq = ConvertToCostPay(req);
            // ConvertToCostPay returns null on any parse error, so that case and an empty orderNo
            // both produce code 2.
            if (bravotraReq == null || string.IsNullOrEmpty(bravotraReq.orderNo))
            {
                return ReturnBravotraRes(new BravotraResult() { code = 2, msg = "参数缺失或错误" });
            }
            var res = _bravotraService.SetCostPay(bravotraReq);
            // Only -1 counts as a save failure; any other code continues to the charge lookup.
            if (res.code == -1)
            {
                return ReturnBravotraRes(new BravotraResult() { code = 3, msg = "保存失败" });
            }
            bool s = SetCostPay(bravotraReq);
            if (!s)
            {
                return ReturnBravotraRes(new BravotraResult() { code = 4, msg = "查费失败" });
            }
            return ReturnBravotraRes(new BravotraResult() { code = 0, msg = "操作成功" });
        }

        private BravotraCostPayReq ConvertToCostPay(JObject req)
        {
            try
            {
                BravotraCostPayReq bravotraReq = new BravotraCostPayReq();
                // factoryCode, plateNo and parkingCode are optional. payDate, money and orderNo
                // are required, and a missing one throws into the catch below, which makes Post
                // return code 2.
                if (req.Property("factoryCode") != null)
                    bravotraReq.factoryCode = req["factoryCode"].ToString();
                if (req.Property("plateNo") != null)
                    bravotraReq.plateNo = req["plateNo"].ToString();
                if (req.Property("parkingCode") != null)
                    bravotraReq.parkingCode = req["parkingCode"].ToString();
                bravotraReq.payDate = req["payDate"].ToString();
                bravotraReq.money = Convert.ToInt32(req["money"].ToString());
                bravotraReq.orderNo = req["orderNo"].ToString();
                // couponList is optional. Each coupon item must carry all four keys, and a single
                // incomplete coupon rejects the whole request.
                if (req.Property("couponList") != null)
                {
                    bravotraReq.couponList = new List<BravotraCoupon>();
                    var array = req["couponList"].ToArray();
                    foreach (var item in array)
                    {
                        BravotraCoupon bravotraC = new BravotraCoupon();
                        bravotraC.couponName = item["couponName"].ToString();
                        bravotraC.couponCode = item["couponCode"].ToString();
                        bravotraC.couponType = item["couponType"].ToString();
                        bravotraC.couponValue = item["couponValue"].ToString();
                        bravotraReq.couponList.Add(bravotraC);
                    }
                }
                return bravotraReq;
            }
            catch (Exception ex)
            {
                Logger.GetRoot().ErrorFormat("参数错误：{0}", ex.StackTrace);
                return null;
            }
        }

        private bool SetCostPay(BravotraCostPayReq req)
        {
            // The charge is looked up by plate number, falling back to parkingCode when plateNo is
            // null or empty.
            string pNo = req.plateNo;
            if (string.IsNullOrEmpty(pNo))
            {
                pNo = req.parkingCode;
            }
            // A lookup with Status false ends here with false, which Post reports as code 4.
            var result = CaCenterUtil.CalcParkChargeInfo(CaCenterUtil.ServerAddress, CaCenterUtil.PrivateKey, 1,
                pNo, string.Empty, 0, 0, 0);
            if (result.Status == false)
            {
                Logger.GetRoot().ErrorFormat("未找到订单：{0}", pNo);
                return false;
            }
            // The charge reply's Data is parsed as a JSON object and all of these keys are read.
            // These reads are not inside a try, so a missing key or an unparseable value throws
            // out of Post.
            var jObj = (JObject)JsonConvert.DeserializeObject(result.Data.ToString());
            decimal amount = Convert.ToDecimal(jObj["amount"].ToString());
            decimal scoredis = Convert.ToDecimal(jObj["scoreDiscount"].ToString());
            var calcendtime = Convert.ToDateTime(jObj["calcendtime"].ToString());
            var entertime = Convert.ToDateTime(jObj["entertime"].ToString());
            decimal parkcost = Convert.ToDecimal(jObj["parkcost"].ToString());
            string orderNo = jObj["orderNo"].ToString();
            string nunNo = jObj["numno"].ToString();
            string seqNo = jObj["chargeSeqNo"].ToString();
            ResJsonPacket payres = null;
            // For example, money 1250 gives a payAmount of 12.50.
            decimal payAmount = Convert.ToDecimal(req.money) / 100;
            // The comparison is exact. With amount 12.00 and scoreDiscount 0.50, only money 1250
            // takes the CommitParkChargeInfo branch; 1249 or any other value goes to
            // CommitParkPayResultNotify, which takes one extra trailing argument of 1.
            if (amount * 100 + scoredis * 100 == req.money)
            {
                payres = CaCenterUtil.CommitParkChargeInfo(CaCenterUtil.ServerAddress, CaCenterUtil.PrivateKey, 1, pNo, calcendtime,
                 nunNo, pNo, entertime, parkcost,
          payAmount, 10, orderNo, 0,
         seqNo, DateTime.Parse(req.payDate), 0, 0);
            }
            else
            {
                payres = CaCenterUtil.CommitParkPayResultNotify(CaCenterUtil.ServerAddress, CaCenterUtil.PrivateKey, 1, pNo, calcendtime,
                 nunNo, pNo, entertime, parkcost,
          payAmount, 10, orderNo, 0,
         seqNo, DateTime.Parse(req.payDate), 0, 0, 1);
            }

            // A null result or Status false from either commit call returns false, which Post
            // reports as code 4.
            if (payres != null && payres.Status == true)
            {
                Logger.GetRoot().InfoFormat("缴费结果通知成功!参数：[{0}]", JsonConvert.SerializeObject(req));
                return true;
            }

            Logger.GetRoot().ErrorFormat("缴费结果通知失败!参数：[{0}]", JsonConvert.SerializeObject(req));
            return false;

        }


        /// <summary>
        /// Logs the result and returns the same object unchanged.
        /// </summary>
        private BravotraResult ReturnBravotraRes(BravotraResult res)
        {
            if (res.code == 0)
            {
                Logger.GetRoot().InfoFormat("code:[{0}, msg:[{1}]]", res.code, res.msg);
            }
            Logger.GetRoot().ErrorFormat("code:[{0}, msg:[{1}]]", res.code, res.msg);
            return res;
        }
    }
}
