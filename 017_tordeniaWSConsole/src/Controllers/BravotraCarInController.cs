/*
 * Accepts a car-entry POST and validates and converts the JSON body. It saves the entry through
 * BravotraService.SetCarIn, then reads the parameters for area 0. With those it tells the central
 * service about the entry, using the lane and user code. Each failing step returns its own code
 * from 1 to 6, and 0 means success. Every result goes through ReturnBravotraRes, so each request
 * logs exactly one outcome line.
 */
using System;
using System.Net.Http;
using System.Web.Http;
using tordenia.os.CATone;
using tordenia.os.Custom.Bravotra;
using tordenia.os.Park.Area;
using tordenia.os.Park.Car;
using tordenia.os.Util;
using tordenia.os.Util.CaCenter;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace tordenia.WSConsole.Controllers
{
    public class BravotraCarInController : ApiController
    {
        private readonly CarService _carService;
        private readonly BravotraService _bravotraService;

        /// <summary>
        /// The services are resolved once per controller instance and shared by Post and its
        /// helpers.
        /// </summary>
        public BravotraCarInController()
        {
            _carService = ObjectFactory.GetService<CarService>();
            _bravotraService = ObjectFactory.GetService<BravotraService>();
        }

        [HttpPost]
        public BravotraResult Post([FromBody] JObject req)
        {
            Logger.GetRoot().InfoFormat("参数：{0}", JsonConvert.SerializeObject(req));
            if (req == null)
            {
                return ReturnBravotraRes(new BravotraResult { code = 1, msg = "参数为空" });
            }
            // A missing userUniqCode makes the indexer return null, and ToString then throws. The
            // converter turns that into null, which is reported as code 2.
            var bravotraReq = ConvertToCarIn(req);
            if (bravotraReq == null || string.IsNullOrEmpty(bravotraReq.userUniqCode))
            {
                return ReturnBravotraRes(new BravotraResult { code = 2, msg = "参数缺失或错误" });
            }

            // The entry is saved before the area check and the central notice, so a later failure
            // with code 4, 5 or 6 leaves the saved entry in place.
            var res = _bravotraService.SetCarIn(bravotraReq);
            if (res.code == -1)
            {
                return ReturnBravotraRes(new BravotraResult { code = 3, msg = "保存失败" });
            }

            var param = WSProxyFactory.GetAreaParams(0);
            if (param == null)
            {
                return ReturnBravotraRes(new BravotraResult { code = 4, msg = "场区已不存在" });
            }
            try
            {
                // A missing laneCode leaves null, which Convert.ToInt32 turns into 0. A
                // non-numeric value throws FormatException, which is returned as code 6.
                var ln = Convert.ToInt32(bravotraReq.laneCode);
                var centerServiceUrl = WSProxyFactory.GetCenterServiceUrl(param);
                var result = CaCenterUtil.NoticeInPark(centerServiceUrl, param.AppSecret, ln, 1, "", bravotraReq.userUniqCode, 2, param.Protocol, param.AreaID);
                if (!result.Status)
                {
                    return ReturnBravotraRes(new BravotraResult {code = 5, msg = result.Message});
                }
                return ReturnBravotraRes(new BravotraResult { code = 0, msg = "入场成功" });
            }
            catch (Exception e)
            {
                return ReturnBravotraRes(new BravotraResult {code = 6, msg = e.Message});
            }
        }

        private BravotraInCarReq ConvertToCarIn(JObject req)
        {
            try
            {
                var carIn = new BravotraInCarReq();
                // The optional fields are copied only when present and otherwise stay null.
                if (req.Property("factoryCode") != null)
                    carIn.factoryCode = req["factoryCode"].ToString();
                carIn.userUniqCode = req["userUniqCode"].ToString();
                if (req.Property("laneCode") != null)
                    carIn.laneCode = req["laneCode"].ToString();
                return carIn;
            }
            catch (Exception e)
            {
                Logger.GetRoot().ErrorFormat("参数错误：{0}", e.StackTrace);
                return null;
            }
        }

        private BravotraResult ReturnBravotraRes(BravotraResult res)
        {
            // Success is logged at info level and every other code at error level.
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
