/*
 * Relays an exit-vehicle query to the on-site server of every area set up for the "Caldafen"
 * third-party platform whose AppID equals the request's serial. The compact request body goes to
 * the same local path on each area's server through ServerService.ForwardDown with a 10000 ms
 * timeout. GetResult turns each reply into a QueryExitPlateRespone. Any failure in lookup,
 * forwarding or parsing is caught and returned as resultCode CODE_FAILURE, so the action never
 * throws to the caller.
 */
using Apache.NMS;
using tordenia.os.CATone;
using tordenia.os.Custom.CaldaFen;
using tordenia.os.Pub;
using tordenia.os.Util;
using tordenia.os.Util.CaCenter;
using System;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Cryptography;
using System.Web.Http;
using tordenia.os.Park.Area;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using tordenia.os.CATone.Server;
using HttpResponseException = tordenia.os.Util.HttpResponseException;

namespace tordenia.WSConsole.Controllers
{
    /// <summary>
    /// CMPark拉取出场车辆的接口
    /// </summary>
    public class CaldafenCatQueryExitPlateController : ApiController
    {
        public CaldafenCatQueryExitPlateController()
        {
        }


        /// <summary>
        /// Both verbs are accepted; a missing body leaves req null, the cast and ToString below
        /// then throw, and the general catch turns that into CODE_FAILURE.
        /// </summary>
        [HttpPost, HttpGet]
        public QueryExitPlateRespone Post([FromBody]JObject req)
        {
            var result = new QueryExitPlateRespone("CODE_SUCCESS");
            try
            {
                var localApi = this.Request.RequestUri.LocalPath;
                // The JSON is serialised without formatting, and that exact string is what gets
                // forwarded.
                var reqstr = ((JToken)req).ToString(Newtonsoft.Json.Formatting.None);
                Logger.GetRoot().Info(string.Format("CMPark查询出口车辆的请求:{0}\r\n{1}", this.Request.RequestUri.OriginalString, reqstr));
                if (req["serial"] == null || string.IsNullOrEmpty(req["serial"].ToString()))
                {
                    throw new HttpResponseException("参数缺失");
                }
                var serial = req["serial"].ToString();
                //查询并调用去停车场id对应的场区
                var areaParams = WSProxyFactory.GetAllAreaParams();
                // An area matches only when its platform entry exists, is enabled, has PlatformNo
                // "Caldafen" and an AppID equal to the serial.
                var blackListAreas = (areaParams != null && areaParams.Count > 0) ? areaParams.FindAll(a => a.ThirdPlatform != null && a.ThirdPlatform.PlatformNo == "Caldafen" && a.ThirdPlatform.IsEnabled && a.ThirdPlatform.AppID == serial) : null;
                if (blackListAreas == null || blackListAreas.Count == 0)
                {
                    throw new HttpResponseException("车安通不存在配置了CMPark的场区。解决办法：登录车安通后台-》点击用户姓名-》设置-》配置物业信息-》第三方平台配置。");
                }
                var ss = ObjectFactory.GetService<ServerService>();
                // Each area's reply overwrites result, so with several matches only the last reply
                // is returned, and the first failing area stops the rest.
                foreach (var a in blackListAreas)
                {
                    var url = HttpHelper.CombinePath($"{a.OSServerIP}:{a.OSServerPort}", localApi);
                    var rr = ss.ForwardDown(a.AreaID, url, reqstr, 10000);
                    if (rr.ErrCode != 0)
                    {
                        throw new HttpResponseException(rr.ErrMsg);
                    }
                    result = this.GetResult(rr.Data2 as ForwardResultModel);
                }
            }
            catch (HttpResponseException e)
            {
                Logger.GetRoot().Error("CMPark查询出口车辆的请求失败：" + e.Message);
                // On failure, result keeps whatever it held before and only its code is switched.
                result.resultCode = "CODE_FAILURE";
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error("CMPark查询出口车辆的请求失败：", e);
                result.resultCode = "CODE_FAILURE";
            }
            Logger.GetRoot().Info(string.Format("CMPark查询出口车辆的应答:{0}", ObjectFactory.JsonSerializeNoFormat(result)));
            return result;
        }

        private QueryExitPlateRespone GetResult(ForwardResultModel forwardResult)
        {
            if (forwardResult == null)
            {
                throw new HttpResponseException("客户端无应答");
            }
            QueryExitPlateRespone res = null;
            ResJsonPacket resJsonPackage = null;
            // A reply without "status" is taken as a full QueryExitPlateRespone. One with "status"
            // is a generic packet: true becomes a plain success, and false is thrown with its
            // message. Text that is not a JSON object makes Parse throw.
            var resObject = JObject.Parse(forwardResult.Result);
            if (resObject["status"] == null)
            {
                res = ObjectFactory.JsonDeserialize<QueryExitPlateRespone>(forwardResult.Result);
            }
            else
            {
                resJsonPackage = ResJsonPacket.Create(resObject);
                if (resJsonPackage.Status)
                {
                    res = new QueryExitPlateRespone("CODE_SUCCESS");
                }
                else
                {
                    throw new HttpResponseException(resJsonPackage.Message);
                }
            }
            return res;
        }
    }
}
