/*
 * Passes a contactless-payment signing change notice from the "Zallelin" platform to the on-site
 * server of every enabled area whose AppID equals the request's parkId. The request path is
 * rewritten from the cat to the client route, and the compact body is forwarded through
 * ServerService.ForwardDown with a 10000 ms timeout. GetResult turns each reply into a
 * SzIndustrialParkResponse. Any failure is caught and returned with Code 0 and a prefixed message,
 * while success carries Code 200.
 */
using tordenia.os.CATone;
using tordenia.os.Custom.SzIndustrialPark;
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

namespace tordenia.WSConsole.Controllers.Zallelin
{
    public class ZallelinCatNotificationRegistrationController : ApiController
    {      

        public ZallelinCatNotificationRegistrationController()
        {
        }

        /// <summary>
        /// A missing body leaves req null; the cast and ToString below then throw and end in the
        /// general catch with Code 0.
        /// </summary>
        [HttpGet,HttpPost]
        public SzIndustrialParkResponse Post([FromBody]JObject req)
        {
            var result = new SzIndustrialParkResponse(200, "车辆无感支付签约变更通知成功");
            try
            {
                // Replace is case-sensitive and changes every lowercase "cat" in the path, so
                // "/cat/notify" becomes "/client/notify", while a segment spelled "Cat" is left as
                // it is.
                var localApi = this.Request.RequestUri.LocalPath.Replace("cat", "client");
                var reqstr = ((JToken)req).ToString(Newtonsoft.Json.Formatting.None);
                Logger.GetRoot().Info(string.Format("示例园区车辆无感支付签约变更通知的请求:{0}\r\n{1}", this.Request.RequestUri.OriginalString, reqstr));
                if (req["parkId"] == null || string.IsNullOrEmpty(req["parkId"].ToString()))
                {
                    throw new HttpResponseException("参数缺失");
                }
                var parkId = req["parkId"].ToString();
                //查询并转发
                var areaParams = WSProxyFactory.GetAllAreaParams();
                // Matching needs an enabled platform entry with PlatformNo "Zallelin" and an AppID
                // equal to parkId.
                var blackListAreas = (areaParams != null && areaParams.Count > 0) ? areaParams.FindAll(a => a.ThirdPlatform != null && a.ThirdPlatform.PlatformNo == "Zallelin" && a.ThirdPlatform.IsEnabled && a.ThirdPlatform.AppID == parkId) : null;
                if (blackListAreas == null || blackListAreas.Count == 0)
                {
                    throw new HttpResponseException("车安通不存在配置了示例园区的场区。解决办法：登录车安通后台-》点击用户姓名-》设置-》配置物业信息-》第三方平台配置。");
                }
                var ss = ObjectFactory.GetService<ServerService>();
                // Each forward overwrites result, so only the last area's reply survives, and an
                // error from any area stops the loop.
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
                Logger.GetRoot().Error("示例园区车辆无感支付签约变更通知的请求失败：" + e.Message);
                // Code 0 marks failure; the message is replaced with a prefixed one so the caller
                // sees the reason.
                result.Code = 0;
                result.Message = "示例园区车辆无感支付签约变更通知的请求失败：" + e.Message;
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error("示例园区车辆无感支付签约变更通知的请求失败：", e);
                result.Code = 0;
                result.Message = "示例园区车辆无感支付签约变更通知的请求失败!" + e.Message;
            }
            Logger.GetRoot().Info(string.Format("示例园区车辆无感支付签约变更通知的应答:{0}", ObjectFactory.JsonSerializeNoFormat(result)));
            return result;
        }

        private SzIndustrialParkResponse GetResult(ForwardResultModel forwardResult)
        {
            if (forwardResult == null)
            {
                throw new HttpResponseException("客户端无应答");
            }
            SzIndustrialParkResponse res = null;
            ResJsonPacket resJsonPackage = null;
            // A reply without "status" is read as the full response. With "status", true yields
            // the standard success and false is thrown with the packet's message.
            var resObject = JObject.Parse(forwardResult.Result);
            if (resObject["status"] == null)
            {
                res = ObjectFactory.JsonDeserialize<SzIndustrialParkResponse>(forwardResult.Result);
            }
            else
            {
                resJsonPackage = ResJsonPacket.Create(resObject);
                if (resJsonPackage.Status)
                {
                    res = new SzIndustrialParkResponse(200, "车辆无感支付签约变更通知成功");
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
