/*
 * Receives a monthly-rental recharge bill message, finds every enabled area whose third-party
 * platform settings match the message's serial, and forwards the unchanged JSON to each area's
 * server under the same local path. Post validates the message, selects the areas and runs the
 * forwarding loop, and GetResult turns each forwarded reply into the response object. Any
 * exception is logged and turns the preset success response into CODE_FAILURE, so the caller
 * always gets a response body rather than an HTTP error.
 */
using tordenia.os.Common;
using tordenia.os.CATone;
using tordenia.os.CATone.Server;
using tordenia.os.Custom.CaldaFen;
using tordenia.os.Park.Area;
using tordenia.os.Util;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Web;
using System.Web.Http;
using tordenia.os.WSProxy;
using tordenia.os.Util.CaCenter;
using HttpResponseException = tordenia.os.Util.HttpResponseException;

namespace tordenia.WSConsole.Controllers
{
    /// <summary>
    /// CMPARK下发月租车充值账单消息
    /// </summary>
    public class CaldafenCatMonthlyPayController : ApiController
    {
        [HttpPost]
        [HttpGet]
        public CaldafenRespone Post([FromBody]JObject req)
        {
            // Starts as success; the catch blocks only change resultCode, so an early failure
            // still returns this object.
            CaldafenRespone repones = new CaldafenRespone("CODE_SUCCESS");

            // The incoming local path is reused on each area server, so the downstream endpoint
            // must expose the same route.
            string path = Request.RequestUri.LocalPath;
            try
            {
                // Serialized once without indentation; this exact string is both logged and
                // forwarded. A request without a body throws here and ends in the general catch.
                string reqstr = req.ToString(Newtonsoft.Json.Formatting.None);
                Logger.GetRoot().Info(string.Format("CMPark下发月租车充值账单消息的请求:{0}\r\n{1}",
                    Request.RequestUri.OriginalString, reqstr));
                if (req["serial"] == null || string.IsNullOrEmpty(req["serial"].ToString()))
                {
                    throw new HttpResponseException("参数缺失");
                }

                string serial = req["serial"].ToString();
                List<AreaParamsModel> allAreaParams = WSProxyFactory.GetAllAreaParams();
                List<AreaParamsModel> caldafenAreaParams = null;
                if (allAreaParams!=null&&allAreaParams.Count>0)
                {
                    // An area qualifies only when its platform is enabled, its platform number
                    // matches and its AppID equals the serial; several areas can qualify.
                    caldafenAreaParams = allAreaParams.FindAll(a=>a.ThirdPlatform!=null && a.ThirdPlatform.PlatformNo== "Caldafen" && a.ThirdPlatform.IsEnabled && a.ThirdPlatform.AppID== serial);

                }

                if (caldafenAreaParams == null || caldafenAreaParams.Count == 0)
                {
                    throw new HttpResponseException("车安通不存在配置了招商CMPark的场区。解决办法：登录车安通后台-》点击用户姓名-》设置-》配置物业信息-》第三方平台配置。");
                }

                ServerService serverService = ObjectFactory.GetService<ServerService>();
                foreach (var item in caldafenAreaParams)
                {
                    string uri = HttpHelper.CombinePath(string.Format("{0}:{1}", item.OSServerIP, item.OSServerPort), path);
                    // Areas are called one after another, each with the timeout argument 10000.
                    ResResult result = serverService.ForwardDown(item.AreaID, uri, reqstr, 10000);
                    // A non-zero error code ends the loop, so later areas are not contacted and
                    // the response becomes CODE_FAILURE.
                    if (result.ErrCode != 0)
                    {
                       
                        throw new HttpResponseException(result.ErrMsg);
                    }

                    // Each reply replaces the previous response, so the returned value reflects
                    // the last area forwarded to.
                    repones = GetResult(result.Data2 as ForwardResultModel);
                }
            }
            catch (HttpResponseException ex)
            {
                Logger.GetRoot().Error("CMPark下发月租车充值账单消息的请求失败：" + ex.Message);
                repones.resultCode = "CODE_FAILURE";
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("CMPark下发月租车充值账单消息的请求失败：", ex);
                repones.resultCode = "CODE_FAILURE";
            }
            Logger.GetRoot().Info(string.Format("CMPark下发月租车充值账单消息的应答:{0}",
                    ObjectFactory.JsonSerializeNoFormat(repones)));
            return repones;
        }


        /// <summary>
        /// Handles two reply shapes: without a status field the JSON is read directly as the
        /// response, and with one it is read as a status packet where success maps to CODE_SUCCESS
        /// and failure throws its message. A null reply throws, and non-JSON text makes
        /// JObject.Parse throw; both are caught in Post.
        /// </summary>
        private CaldafenRespone GetResult(ForwardResultModel forwardResult)
        {
            if (forwardResult == null)
            {
                throw new HttpResponseException("客户端无应答");
            }
            CaldafenRespone re = null;
            ResJsonPacket result = null;
            JObject resJo = JObject.Parse(forwardResult.Result);
            if (resJo["status"] == null)
            {
                re = ObjectFactory.JsonDeserialize<CaldafenRespone>(forwardResult.Result);
            }
            else
            {
                result = ResJsonPacket.Create(resJo);
               
                if (result.Status)
                {
                    re = new CaldafenRespone("CODE_SUCCESS");
                }
                else
                {
                    throw new HttpResponseException(result.Message);
                }
            }

            
            return re;
        }


    }
}
