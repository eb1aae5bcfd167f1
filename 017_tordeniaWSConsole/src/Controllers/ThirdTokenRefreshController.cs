/*
 * Takes a posted JSON body, deserializes it into a TokenModel, and if its Token is not blank
 * stores it in the shared static TokenUtil.ThirdToken for later use. Every outcome, success or
 * failure, is packed into a ResResult and returned as a JSON object, and both the request and the
 * reply are logged.
 */
using System;
using System.Net.Http;
using System.Web.Http;
using tordenia.os.Util;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using tordenia.os.CATone.Token;

namespace tordenia.WSConsole.Controllers
{
    /// <summary>
    /// 车安通第三方Token刷新
    /// </summary>
    public class ThirdTokenRefreshController : ApiController
    {
        public ThirdTokenRefreshController()
        {
        }

        [HttpPost]
        public object Post([FromBody]JObject req)
        {
            ResResult res = new ResResult();

            try
            {
                // A null body becomes an empty string, so logging and deserialization still
                // receive a value.
                string contentJson = req == null ? string.Empty : req.ToString(Formatting.None);
                Logger.GetRoot().Info(string.Format("刷新第三方token的请求:{0}\r\n{1}", Request.RequestUri.OriginalString, contentJson));
                TokenModel model = ObjectFactory.JsonDeserializeWithFormat<TokenModel>(contentJson);
                if (model == null || string.IsNullOrWhiteSpace(model.Token))
                {
                    throw new tordenia.os.Util.HttpResponseException("无法从车安通获取刷新第三方token。");
                }

                // This replaces the shared token for everyone; the last accepted post wins.
                TokenUtil.ThirdToken = model;

                res.ErrCode = 0;
                res.Success = true;
            }
            catch (tordenia.os.Util.HttpResponseException ex)
            {
                // Rejected tokens return their message but, unlike unexpected errors, are not
                // logged as errors.
                res.ErrCode = 500;
                res.ErrMsg = ex.Message;
            }
            catch (Exception ex)
            {
                res.ErrCode = 500;
                res.ErrMsg = ex.Message;
                Logger.GetRoot().Error("刷新第三方token的请求失败", ex);
            }

            JObject rsp = res.ToJObject2();
            Logger.GetRoot().Info(string.Format("刷新第三方token的应答:{0}", rsp.ToString(Formatting.None)));
            return rsp;
        }
    }
}
