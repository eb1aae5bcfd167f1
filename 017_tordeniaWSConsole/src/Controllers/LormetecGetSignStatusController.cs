/*
 * A Web API endpoint that answers a sign status query for a plate. The JSON body is logged with
 * its key masked, then copied into a LormetecGetSignStatusRequest, and only plateNo is passed on
 * to CaCenterUtil.GetNopswPayCar. The packet's payMethod and payStatus fill the response data,
 * which is stored as a JSON string. resCode is "0" on success and "1" for an empty body, a failed
 * packet or any exception.
 */
using System;
using System.Net.Http;
using System.Web.Http;
using tordenia.os.Custom.Lormetec;
using tordenia.os.Util;
using tordenia.os.Util.CaCenter;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace tordenia.WSConsole.Controllers
{
    public class LormetecGetSignStatusController : ApiController
    {
        [HttpPost]
        [HttpGet]
        public LormetecGetSignStatusResponse Post([FromBody]JObject req)
        {
            LormetecGetSignStatusResponse response = new LormetecGetSignStatusResponse();
            try
            {
                // Logging happens before the null check. MaskKey returns null for a null body, so
                // the log then shows null.
                Logger.GetRoot().InfoFormat("示例城市车辆无感支付签约状态查询接口参数：{0}", JsonConvert.SerializeObject(MaskKey(req)));
                if (req == null)
                {
                    return new LormetecGetSignStatusResponse("1", "请求参数为空");
                }
                LormetecGetSignStatusRequest getSignStatusRequest = ConvertToGetSignStatus(req);

                ResJsonPacket resJsonPacket = CaCenterUtil.GetNopswPayCar(CaCenterUtil.ServerAddress, CaCenterUtil.PrivateKey, getSignStatusRequest.plateNo, 0, 0);

                if (resJsonPacket.Status)
                {
                    LormetecGetSignStatusResponseData getSignStatusData = new LormetecGetSignStatusResponseData();

                    // The payMethod text must parse as an integer. If it does not, the catch below
                    // returns code 1 with the exception message.
                    getSignStatusData.payMethod = Convert.ToInt32(resJsonPacket.Data["payMethod"].ToString());
                    
                    // A payStatus of "0" is reported as signed = 1, and any other value, such as
                    // "1", gives signed = 0.
                    if (resJsonPacket.Data["payStatus"].ToString()=="0")
                    {
                        getSignStatusData.signed = 1;
                    }
                    else
                    {
                        getSignStatusData.signed = 0;
                    }
                    response.data = ObjectFactory.JsonSerialize(getSignStatusData);
                    response.resCode = "0";
                    response.resMsg = "车辆无感支付签约状态查询接口成功";
                }
                else
                {
                    return new LormetecGetSignStatusResponse("1", "调用一卡通APP基础服务接口的获取无感支付信息接口失败");
                }
            }
            catch (Exception ex)
            {
                response.resCode = "1";
                response.resMsg = ex.Message;
            }
            return response;
        }

        private static JObject MaskKey(JObject req)
        {
            if (req == null) return null;
            // The key is masked on a deep copy, so req keeps the real key for
            // ConvertToGetSignStatus.
            var copy = (JObject)req.DeepClone();
            if (copy["key"] != null) copy["key"] = "***";
            return copy;
        }

        /// <summary>
        /// 参数转换
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        private LormetecGetSignStatusRequest ConvertToGetSignStatus(JObject req)
        {
            // Every field read here must be present, because a missing one makes ToString throw.
            // In that case the stack trace is logged and null is returned.
            try
            {
                LormetecGetSignStatusRequest res = new LormetecGetSignStatusRequest();
                res.appId = req["appId"].ToString();
                res.key = req["key"].ToString();
                res.parkId = Convert.ToInt32(req["parkId"].ToString());
                res.serviceCode = req["serviceCode"].ToString();
                res.ts = req["ts"].ToString();
                res.reqId = req["reqId"].ToString();
                res.plateNo = req["plateNo"].ToString();
                res.inTime = req["inTime"].ToString();
                return res;
            }
            catch (Exception ex)
            {
                Logger.GetRoot().ErrorFormat("示例城市车辆无感支付签约状态查询接口参数错误：{0}", ex.StackTrace);
                return null;
            }
        }
    }
}
