/*
 * Receives a vehicle's sign-up or cancellation for contactless payment and forwards it to the base
 * service. The request is logged with its key masked, then converted field by field into
 * LormetecSigning. Its signed flag decides the signOff and payModeway values, which are passed
 * with the plate and payMethod to CaCenterUtil.UpdateNopswPayCar. resCode "0" means the update
 * reported success; "1" covers an empty request, a failed update or any exception.
 */
using tordenia.os.Util;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using tordenia.os.Custom.Lormetec;
using tordenia.os.Util.CaCenter;
using System;

namespace tordenia.WSConsole.Controllers
{
    public class LormetecSigningController : System.Web.Http.ApiController
    {
        /// <summary>
        /// 车辆无感支付签约变更通知接口
        /// </summary>
        /// <returns></returns>
        [System.Web.Http.HttpPost, System.Web.Http.HttpGet]
        public LormetecDownResponse Post([System.Web.Http.FromBody] JObject req)
        {
            LormetecDownResponse rr = new LormetecDownResponse();
            try
            {
                // The masked copy is a deep clone, so the key is hidden only in the log and the
                // request itself keeps its value.
                JObject logReq = req == null ? null : (JObject)req.DeepClone();
                if (logReq != null && logReq["key"] != null)
                {
                    logReq["key"] = "***";
                }
                Logger.GetRoot().InfoFormat("示例平台车辆无感支付签约变更通知接口参数：{0}", JsonConvert.SerializeObject(logReq));
                if (req == null)
                {

                    return new LormetecDownResponse("1", "请求参数为空");
                }
                // If the converter returns null, the next check throws, and the catch below turns
                // that into resCode "1" with the exception message.
                LormetecSigning info = ConvertToLormetecSigning(req);
                int payModeway = 1;
                int signOff = 1; // 默认签退
                // signed 1 sends signOff 0 and payModeway 0. signed 0, and any other value, keep
                // the defaults of 1 and 1.
                if (info.signed == 1) // 签约
                {
                    payModeway = 0;
                    signOff = 0;
                }
                else if (info.signed == 0) // 解约
                { 
                    payModeway = 1;
                    signOff = 1;
                }
                //调用基础服务接口，更新车辆签约和无感支付状态
                ResJsonPacket jResult= CaCenterUtil.UpdateNopswPayCar(CaCenterUtil.ServerAddress, CaCenterUtil.PrivateKey, info.plateNo, signOff, payModeway, string.Empty, 0, 0, info.payMethod);
                // Only a true Status from the base service gives resCode "0"; a false one returns
                // resCode "1" at once.
                if (jResult.Status)
                {
                    rr.resCode = "0";
                    rr.resMsg = "车辆无感支付签约变更通知接口成功";
                }
                else 
                {
                    return new LormetecDownResponse("1", "调用一卡通APP基础服务接口的无感支付车辆更新接口失败");
                }
                
            }
            catch (Exception ex)
            {
                rr.resCode = "1";
                rr.resMsg = ex.Message;
            }
            return rr;
        }

        /// <summary>
        /// JObject 转换成 LormetecSigning实体
        /// </summary>
        /// <param name="req"></param>
        private LormetecSigning ConvertToLormetecSigning(JObject req)
        {
            // Every field is required. A missing key throws on ToString, and a non-numeric parkId,
            // signed or payMethod throws in Convert.ToInt32. In either case only the stack trace
            // is logged and null is returned.
            try
            {
                LormetecSigning obj = new LormetecSigning();
                obj.appId= req["appId"].ToString();
                obj.key = req["key"].ToString();
                obj.parkId= Convert.ToInt32(req["parkId"].ToString());
                obj.serviceCode = req["serviceCode"].ToString();
                obj.ts = req["ts"].ToString();
                obj.reqId = req["reqId"].ToString();

                obj.plateNo = req["plateNo"].ToString();
                obj.signed = Convert.ToInt32(req["signed"].ToString());
                obj.payMethod = Convert.ToInt32(req["payMethod"].ToString());
                obj.inTime = req["inTime"].ToString();
                return obj;
            }
            catch (Exception ex)
            {

                Logger.GetRoot().ErrorFormat("示例平台车辆无感支付签约变更通知接口参数错误：{0}", ex.StackTrace);
                return null;
            }

        }
    }
}
