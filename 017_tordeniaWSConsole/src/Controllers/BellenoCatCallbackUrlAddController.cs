/*
 * Handles a POST that registers a callback URL. It reads callbackUrl and sign from the JSON body
 * and finds every area whose third-party platform is enabled and has PlatformNo "Belleno". It
 * verifies the signature over the URL using the first such area's public key, then stores the URL
 * in Option1 of every matched platform. Every outcome is returned as a BellenoResponse JSON object
 * carrying SUCCESS or FAILE. HttpResponseException marks expected rejections, and other exceptions
 * are also logged to the error log.
 */
using System;
using System.Collections.Generic;
using System.Web.Http;
using tordenia.os.CATone;
using tordenia.os.CATone.Area;
using tordenia.os.Custom.Belleno;
using tordenia.os.Park.Area;
using tordenia.os.Util;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using HttpResponseException = tordenia.os.Util.HttpResponseException;

namespace tordenia.WSConsole.Controllers
{
    /// <summary>
    /// 回调订阅设置
    /// </summary>
    public class BellenoCatCallbackUrlAddController : ApiController
    {
        /// <summary>
        /// 回调订阅设置
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        [HttpPost]
        public object Post([FromBody] JObject req)
        {
            BellenoResponse response = new BellenoResponse();
            try
            {
                var url = this.Request.RequestUri.LocalPath;
                // If the callbackUrl or sign key is missing, ToString is called on null and
                // throws. That ends in the general catch with FAILE.
                var callbackUrl = req["callbackUrl"].ToString();
                var sign = req["sign"].ToString();
                var rawReq = req.ToString(Formatting.None);
                Logger.GetRoot().Info($"示例客户甲-回调订阅设置的请求:{this.Request.RequestUri.OriginalString}\r\n{rawReq}");
                if (String.IsNullOrEmpty(callbackUrl))
                {
                    throw new HttpResponseException("回调地址为空");
                }
                var areaParams = WSProxyFactory.GetAllAreaParams();
                List<AreaParamsModel> query = null;
                if (areaParams != null && areaParams.Count > 0)
                {
                    query = areaParams.FindAll(p => p.ThirdPlatform != null && p.ThirdPlatform.PlatformNo == "Belleno" && p.ThirdPlatform.IsEnabled);
                }
                if (query == null || query.Count == 0)
                {
                    throw new HttpResponseException("车安通不存在配置了示例客户甲设备管理平台的场区。解决办法：登录车安通后台-》点击用户姓名-》设置-》配置物业信息-》第三方平台配置。");
                }
                // Only the first matched area's public key is used for the check, but the URL is
                // then written to every matched area.
                if (!BellenoUtil.ValidateSign4SHA256withRSA(query[0].ThirdPlatform.PublicKey, callbackUrl, sign))
                {
                    throw new HttpResponseException("无效的签名");
                }
                var areaService = ObjectFactory.GetService<tordenia.os.CATone.Area.AreaService>();
                foreach (var item in query)
                {
                    // Option1 holds the callback URL. UpdateDate is set to local time before each
                    // platform is saved.
                    item.ThirdPlatform.Option1 = callbackUrl;
                    item.ThirdPlatform.UpdateDate = DateTime.Now;
                    areaService.UpdateThirdPlatform(item.ThirdPlatform);
                }

                response.ErrCode = BellenoConfig.SUCCESS;
                response.ErrMsg = "请求成功";
            }
            catch (HttpResponseException ex)
            {
                response.ErrCode = BellenoConfig.FAILE;
                response.ErrMsg = ex.Message;
            }
            catch (Exception ex)
            {
                response.ErrCode = BellenoConfig.FAILE;
                response.ErrMsg = ex.Message;
                Logger.GetRoot().Error($"示例客户甲-回调订阅设置的请求失败",ex);
            }
            // The response is built, logged and returned the same way for success and failure.
            var resRawObject = response.ToJObject();
            Logger.GetRoot().Info($"示例客户甲-回调订阅设置的应答:{resRawObject.ToString(Formatting.None)}");
            return resRawObject;
        }        
    }
}
