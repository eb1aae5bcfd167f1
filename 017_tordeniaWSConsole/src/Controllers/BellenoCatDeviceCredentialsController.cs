/*
 * Receives a device-credentials query for the Belleno platform and relays it to the OS server of
 * the area that owns the device. It first checks that some area has an enabled Belleno platform
 * with the requested product code, then finds the device by its code and builds the target URL
 * from that area's server address and this request's own path. ForwardData sends the request down.
 * If the first reply has no data, it polls PushDataUtil for pushed replies under the request's
 * CommandId, and ConvertTo merges those replies into one response.
 */
using tordenia.os.CATone;
using tordenia.os.CATone.FaceDeviceInfo;
using tordenia.os.CATone.Server;
using tordenia.os.Custom.Belleno;
using tordenia.os.Park.Area;
using tordenia.os.Util;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Web.Http;
using HttpResponseException = tordenia.os.Util.HttpResponseException;

namespace tordenia.WSConsole.Controllers
{
    /// <summary>
    /// 杭州公租房-CAT-设备凭证查询
    /// </summary>
    public class BellenoCatDeviceCredentialsController : ApiController
    {
        /// <summary>
        /// Every failure returns a BellenoCredentialsResponse with ErrCode set to
        /// BellenoConfig.FAILE rather than an HTTP error, so the caller always gets a JSON body.
        /// </summary>
        [HttpPost]
        public object Post([FromBody] JObject req, string productCode)
        {
            var resp = new BellenoCredentialsResponse();
            try
            {

                // The local path is reused as-is on the area server, so both sides must expose
                // this endpoint under the same route.
                var path = base.Request.RequestUri.LocalPath;
                var reqData = req.ToString(Newtonsoft.Json.Formatting.None);
                Logger.GetRoot().Info(string.Format("杭州公租房-设备凭证查询的请求:{0}\r\n{1}", base.Request.RequestUri.OriginalString, reqData));
                //根据产品代码，校验当前场区是否配置了杭州公租房对接，且对接验证是否通过。
                var allAreaParamsModelList = WSProxyFactory.GetAllAreaParams();
                List<AreaParamsModel> validAreaList = null;
                if (allAreaParamsModelList != null && allAreaParamsModelList.Count > 0)
                {
                    // This check only asks whether any area qualifies; the device's own area is
                    // checked later through BellenoUtil.ValidateArea.
                    validAreaList = allAreaParamsModelList.FindAll(a => a.ThirdPlatform != null && a.ThirdPlatform.PlatformNo == "Belleno"
                      && a.ThirdPlatform.IsEnabled && a.ThirdPlatform.ProductCode == productCode);
                }
                if (validAreaList == null || validAreaList.Count == 0)
                {
                    throw new HttpResponseException("车安通不存在配置了杭州公租房设备管理平台的场区。解决办法：登录车安通后台-》点击用户姓名-》设置-》配置物业信息-》第三方平台配置。");
                }


                // The raw body is parsed a second time into a typed query, and the unchanged
                // string is forwarded downstream.
                var deviceQuery = ObjectFactory.JsonDeserializeWithFormat<BellenoDeviceQueryRequest>(reqData);
                if (string.IsNullOrEmpty(deviceQuery.DeviceCode))
                {
                    throw new HttpResponseException("设备编号为空");
                }
                //通过DeviceCode查询设备信息
                var service = ObjectFactory.GetService<FaceDeviceInfoService>();
                var res = service.GetFaceDeviceInfoByUnifiedCode(deviceQuery.DeviceCode);
                if (res.ErrCode != 0)
                {
                    throw new HttpResponseException(res.ErrMsg);
                }
                if (res.Data2 == null)
                {
                    throw new HttpResponseException(string.Format("设备不存在[编号={0}]", deviceQuery.DeviceCode));
                }
                var device = res.Data2 as FaceDeviceInfoModel;
                // The forward target comes from the device's area, not from any of the matched
                // areas above.
                var areaparams = WSProxyFactory.GetAreaParams(device.AreaID);
                //过滤出错误的场区配置
                BellenoUtil.ValidateArea(device.AreaID, areaparams, productCode, deviceQuery.DeviceCode);

                //场区服务接口地址
                string serviceUrl = HttpHelper.CombinePath(string.Format("{0}:{1}", areaparams.OSServerIP, areaparams.OSServerPort), path);

                // On success the forwarded result is returned directly, skipping the response
                // logging at the end of Post.
                return ForwardData(areaparams.AreaID, serviceUrl, reqData, deviceQuery.CommandId);
            }
            catch (HttpResponseException ex)
            {
                // Expected rejections are reported back to the caller without an error-level log
                // entry.
                resp.ErrCode = BellenoConfig.FAILE;
                resp.ErrMsg = ex.Message;
            }
            catch (Exception ex)
            {
                resp.ErrCode = BellenoConfig.FAILE;
                resp.ErrMsg = ex.Message;
                Logger.GetRoot().Error("杭州公租房-设备凭证查询的请求失败", ex);
            }
            // The response is serialized and then parsed back into a JObject, so the output has
            // the same shape as a forwarded reply.
            string result = ObjectFactory.JsonSerializeNoFormat(resp);
            Logger.GetRoot().Info(string.Format("杭州公租房-设备凭证查询的应答:{0}", result));
            return JObject.Parse(result);
        }

        /// <summary>
        /// Returns the downstream JSON, or throws HttpResponseException when forwarding fails or no
        /// data arrives in time.
        /// </summary>
        private JObject ForwardData(int areaId, string methodUrl, string data, string commandId)
        {
            var serverService = ObjectFactory.GetService<ServerService>();
            var res = serverService.ForwardDown(areaId, methodUrl, data, 10000);
            if (res.ErrCode != 0)
            {
                throw new HttpResponseException(res.ErrMsg);
            }
            var resultModel = res.Data2 as ForwardResultModel;
            var respData = ObjectFactory.JsonDeserialize<BellenoCredentialsResponse>(resultModel.Result);

            var firsTime = true;
            //协议转换层下发失败
            if (respData.ErrCode == BellenoConfig.FAILE)
            {
                // A failure reported by the downstream layer is passed through as its raw text,
                // not rebuilt.
                Logger.GetRoot().Info(string.Format("杭州公租房-设备参数配置查询的应答:{0}", resultModel.Result));
                return JObject.Parse(resultModel.Result);
            }

            //第一次下发成功，但设备未响应
            if (respData.Data == null)
            {

                // The loop polls every 500 ms until the timeout budget is spent. For example, 1200
                // gives checks at 700, 200 and -200, so there are three polls and 1500 ms of
                // sleep.
                var timeOut = BellenoConfig.DeviceCredentialsSearchTimeout;
                while (timeOut > 0)
                {
                    Thread.Sleep(500);
                    timeOut -= 500;
                    // Pushed replies are matched only by commandId, so a missing or reused
                    // CommandId cannot be told apart from another request's reply.
                    var receiveData = PushDataUtil.GetBellenoReceiveData(commandId);

                    if (receiveData != null)
                    {
                        respData = ConvertTo(receiveData);
                        firsTime = false;
                        break;
                    }
                }
            }

            // ConvertTo always sets Data, so this throws only when polling found nothing and the
            // first reply had no data.
            if (firsTime && respData.Data == null)
            {
                throw new HttpResponseException("查询超时");
            }
            var reesult = ObjectFactory.JsonSerializeNoFormat(respData);
            // The log output is cut to 1000 characters because credential lists can be large.
            Logger.GetRoot().Info(string.Format("杭州公租房-设备参数配置查询的应答:{0}", reesult.Length > 1000 ? reesult.Substring(0, 1000) : reesult));
            return JObject.Parse(reesult);
        }

        /// <summary>
        /// Builds a response whose Data and lists are never null, even when no pushed item has
        /// content.
        /// </summary>
        private BellenoCredentialsResponse ConvertTo(ReceiveData receiveData)
        {
            BellenoCredentialsResponse rawData = new BellenoCredentialsResponse();
            rawData.Data = new CredentialsData();
            rawData.Data.FaceList = new List<Face>();
            rawData.Data.TenantList = new List<Tenants>();

            // Replies may arrive in several pushes, and their face and tenant lists are appended
            // in PushDataList order.
            foreach (var item in receiveData.PushDataList)
            {
                if (string.IsNullOrEmpty(item.Data))
                {
                    continue;
                }
                var itemResponse = ObjectFactory.JsonDeserialize<BellenoCredentialsResponse>(item.Data);
                // Items without Data add nothing, and the merged response's ErrCode and ErrMsg are
                // never taken from the items.
                if (itemResponse.Data != null)
                {
                    if (itemResponse.Data.FaceList != null && itemResponse.Data.FaceList.Count > 0)
                    {
                        rawData.Data.FaceList.AddRange(itemResponse.Data.FaceList);
                    }
                    if (itemResponse.Data.TenantList != null && itemResponse.Data.TenantList.Count > 0)
                    {
                        rawData.Data.TenantList.AddRange(itemResponse.Data.TenantList);
                    }
                }
            }
            return rawData;
        }


    }
}
