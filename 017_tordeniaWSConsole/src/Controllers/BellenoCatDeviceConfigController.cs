/*
 * Handles a device configuration query by relaying it to the server of the area that owns the
 * device. It first checks that at least one enabled Belleno area has the route's productCode, then
 * finds the device by its unified code and validates the device's own area. It forwards the raw
 * request body to that area's server and returns the reply parsed as JSON. On any failure it
 * returns a BellenoDeviceQueryResponse carrying FAILE and the exception message.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Web.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using tordenia.os.Park.Area;
using tordenia.os.CATone.FaceDeviceInfo;
using tordenia.os.CATone.Server;
using tordenia.os.CATone;
using tordenia.os.Custom.Belleno;
using tordenia.os.Util;
using HttpResponseException = tordenia.os.Util.HttpResponseException;

namespace tordenia.WSConsole.Controllers
{
    /// <summary>
    /// Answers Belleno device configuration queries by relaying them to the local server of the area
    /// that owns the device, identified by its unified code.
    /// </summary>
    public class BellenoCatDeviceConfigController : ApiController
    {
        [HttpPost]
        public object Post([FromBody]JObject req, string productCode)
        {
            // This object is returned only when an exception is caught; on success the forwarded
            // reply is returned instead.
            var response = new BellenoDeviceQueryResponse();

            try
            {
                // The local path of this request is reused as the path on the area server, so the
                // area server receives the same route.
                var curPath = Request.RequestUri.LocalPath;
                var reqJson = req.ToString(Formatting.None);
                Logger.GetRoot().Info(string.Format("杭州公租房-设备参数配置查询的请求:{0}\r\n{1}", Request.RequestUri.OriginalString, reqJson));

                #region 按productCode匹配的场区

                // Checks only that at least one enabled Belleno area with this productCode exists.
                // The target area is then taken from the device, not from this list.
                var allAreaParams = WSProxyFactory.GetAllAreaParams();

                // This stays null when the area list is null or empty, and the check below treats
                // null and empty alike.
                List<AreaParamsModel> foundAreaParams = null;
                if (allAreaParams != null && allAreaParams.Count > 0)
                    foundAreaParams = allAreaParams.FindAll(a =>
                            a.ThirdPlatform != null
                            && a.ThirdPlatform.PlatformNo == "Belleno"
                            && a.ThirdPlatform.IsEnabled
                            && a.ThirdPlatform.ProductCode == productCode);

                if (foundAreaParams == null || foundAreaParams.Count == 0)
                {
                    throw new HttpResponseException("车安通不存在配置了杭州公租房设备管理平台的场区。解决办法：登录车安通后台-》点击用户姓名-》设置-》配置物业信息-》第三方平台配置。");
                }

                #endregion

                //业务数据
                var request = ObjectFactory.JsonDeserializeWithFormat<BellenoDeviceQueryRequest>(reqJson);

                // DeviceCode is the only field of the deserialized request that is checked; the
                // forwarded body is still the original JSON text.
                if (string.IsNullOrEmpty(request.DeviceCode))
                {
                    throw new HttpResponseException("设备编号为空");
                }

                var faceDeviceInfoService = ObjectFactory.GetService<FaceDeviceInfoService>();
                var serverService = ObjectFactory.GetService<ServerService>();

                var faceDeviceInfoRes = faceDeviceInfoService.GetFaceDeviceInfoByUnifiedCode(request.DeviceCode);
                if (faceDeviceInfoRes.ErrCode != 0) throw new HttpResponseException(faceDeviceInfoRes.ErrMsg);
                // ErrCode 0 with null Data2 means the lookup itself worked but no device has this
                // unified code.
                if (faceDeviceInfoRes.Data2 == null) throw new HttpResponseException(string.Format("设备不存在[编号={0}]", request.DeviceCode));

                var deviceInfo = faceDeviceInfoRes.Data2 as FaceDeviceInfoModel;

                //对应门岗的场区设置
                var areaParams = WSProxyFactory.GetAreaParams(deviceInfo.AreaID);

                BellenoUtil.ValidateArea(deviceInfo.AreaID, areaParams, productCode, request.DeviceCode);

                // The URL is built from the area's server IP and port joined by a colon, with
                // curPath appended.
                var forwardUrl = HttpHelper.CombinePath(string.Format("{0}:{1}", areaParams.OSServerIP, areaParams.OSServerPort), curPath);
                var forwardRes = serverService.ForwardDown(areaParams.AreaID, forwardUrl, reqJson, 10000);

                if (forwardRes.ErrCode != 0) throw new HttpResponseException(forwardRes.ErrMsg);

                var forwardRet = forwardRes.Data2 as ForwardResultModel;

                Logger.GetRoot().Info(string.Format("杭州公租房-设备参数配置查询的应答:{0}", forwardRet.Result));
                // If the reply is not valid JSON, Parse throws and the general catch turns it into
                // a logged failure response.
                return JObject.Parse(forwardRet.Result);
            }
            catch (HttpResponseException ex)
            {
                // HttpResponseException carries a message meant for the caller, so it is returned
                // without an error log entry.
                response.ErrCode = BellenoConfig.FAILE;
                response.ErrMsg = ex.Message;
            }
            catch (Exception ex)
            {
                response.ErrCode = BellenoConfig.FAILE;
                response.ErrMsg = ex.Message;
                Logger.GetRoot().Error("杭州公租房-设备参数配置查询的请求失败", ex);
            }

            // The failure response is serialized and parsed again so both paths return a JObject.
            var res = ObjectFactory.JsonSerializeNoFormat(response);
            Logger.GetRoot().Info(string.Format("杭州公租房-设备参数配置查询的应答:{0}", res));
            return JObject.Parse(res);
        }
    }
}
