/*
 * Accepts a posted batch of face records for one product code. It first checks that some area has
 * an enabled Belleno platform for that code, then validates the body and its RSA signature. It
 * then hands the parsed request to a background thread for forwarding and replies at once. Every
 * outcome, success or failure, becomes a BellenoResponse JSON object that is logged before it is
 * returned.
 */
using tordenia.os.CATone;
using tordenia.os.Custom.Belleno;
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
    /// 杭州公租房-人脸新增
    /// </summary>
    public class BellenoCatFaceAddController : ApiController
    {
        [HttpPost]
        public object Post([FromBody]JObject req, string productCode)
        {
            BellenoResponse response = new BellenoResponse();

            try
            {
                String uri = this.Request.RequestUri.LocalPath;
                string reqStr = req.ToString(Newtonsoft.Json.Formatting.None);

                Logger.GetRoot().Info(string.Format("杭州公租房-人脸新增的请求:{0}\r\n{1}", Request.RequestUri.OriginalString, reqStr));

                List<tordenia.os.Park.Area.AreaParamsModel> allAreaParams = WSProxyFactory.GetAllAreaParams();
                List<tordenia.os.Park.Area.AreaParamsModel> areaParamss = null;
                if (allAreaParams != null && allAreaParams.Count > 0)
                {
                    // Keeps only areas whose third-party platform is Belleno, is enabled and
                    // carries the productCode from the query string; a null or empty area list
                    // leaves areaParamss null, which the next check rejects.
                    areaParamss = allAreaParams.FindAll(a => a.ThirdPlatform != null
                        && a.ThirdPlatform.PlatformNo == "Belleno"
                        && a.ThirdPlatform.IsEnabled
                        && a.ThirdPlatform.ProductCode == productCode);
                }

                if (areaParamss == null || areaParamss.Count == 0)
                {
                    throw new HttpResponseException("车安通不存在配置了杭州公租房设备管理平台的场区。解决办法：登录车安通后台-》点击用户姓名-》设置-》配置物业信息-》第三方平台配置。");
                }

                // Both lists must be non-empty after deserialization; a missing key or an empty
                // array gives the same failure message.
                BellenoFaceIssue residents = ObjectFactory.JsonDeserializeWithFormat<BellenoFaceIssue>(reqStr);
                if (residents.DeviceCodes == null || residents.DeviceCodes.Count == 0)
                {
                    throw new HttpResponseException("设备编号为空");
                }
                if (residents.Faces == null || residents.Faces.Count == 0)
                {
                    throw new HttpResponseException("人脸信息为空");
                }
                // The signature covers the compact JSON of the raw "faces" array from the request,
                // not the deserialized object, and is checked with the public key of the first
                // matching area only, even when several areas match.
                if (!BellenoUtil.ValidateSign4SHA256withRSA(areaParamss[0].ThirdPlatform.PublicKey, req["faces"].ToString(Newtonsoft.Json.Formatting.None), residents.Sign))
                {
                    throw new HttpResponseException("无效的签名");
                }

                // The thread is started and never joined, so a SUCCESS reply means only that
                // validation passed; any result of ForwardData never reaches this response.
                Thread t1 = new Thread(() => BellenoUtil.ForwardData(productCode, uri, residents, "人脸新增"));
                t1.Start();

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
                // Anything else, such as malformed JSON failing deserialization, also becomes
                // FAILE with the raw exception message, but unlike validation failures it is
                // logged at error level with the exception.
                response.ErrCode = BellenoConfig.FAILE;
                response.ErrMsg = ex.Message;

                Logger.GetRoot().Error("杭州公租房-人脸新增的请求失败", ex);
            }

            JObject res = response.ToJObject();
            Logger.GetRoot().Info(string.Format("杭州公租房-人脸新增的应答:{0}", res.ToString(Newtonsoft.Json.Formatting.None)));
            return res;
        }
    }
}
