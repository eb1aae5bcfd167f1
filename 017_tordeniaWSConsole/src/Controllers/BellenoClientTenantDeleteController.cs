/*
 * Handles a POST that removes residents from devices. It reads the raw request body, logs it and
 * deserializes it into a delete request. It fails early when BellenoUtil.ThirdPlatform is not
 * configured. For every pair of device code and tenant code, it looks up the tenant's identity
 * number and deletes that person's record from the device. Any exception becomes ErrCode 500 with
 * the exception message. The ResResult is always returned as JSON and logged.
 */
using tordenia.os.Custom.Belleno;
using tordenia.os.Custom.TorbeVio.PersonInfo;
using tordenia.os.Pub.User;
using tordenia.os.Util;
using Newtonsoft.Json.Linq;
using System;
using System.Net.Http;
using System.Web.Http;
using HttpResponseException = tordenia.os.Util.HttpResponseException;

namespace tordenia.WSConsole.Controllers
{
    public class BellenoClientTenantDeleteController : ApiController
    {
        [HttpPost]
        public object Post([FromBody] JObject req, string productCode)
        {
            var res = new ResResult();
            try
            {
                // The raw body text, read synchronously through .Result, is what gets deserialized
                // below.
                var reqJson = Request.Content.ReadAsStringAsync().Result;
                Logger.GetRoot().Info(string.Format("杭州公租房住户删除的请求:{0}\r\n{1}", Request.RequestUri.OriginalString, reqJson));
                var userService = ObjectFactory.GetService<UserService>();
                var personInfoService = ObjectFactory.GetService<PersonInfoService>();

                var issue = ObjectFactory.JsonDeserializeWithFormat<BellenoResidentsDeleteIssue>(reqJson);
                if (BellenoUtil.ThirdPlatform == null)
                {
                    throw new HttpResponseException("车安通未设置第三方平台数据对接配置");
                }

                // Example: 2 device codes and 3 tenant codes give 6 deletes. An exception part way
                // through stops the rest, and the deletes already made stay done.
                foreach (var t in issue.DeviceCodes)
                {
                    foreach (var v in issue.TenantCodes)
                    {
                        // If GetUser finds no user, dereferencing IdentityNo throws, and the
                        // general catch below reports it as 500.
                        var identityNo = userService.GetUser(v).IdentityNo;
                        var deviceId = BellenoUtil.GetDeviceId(t);
                        personInfoService.DeletePersonInfo(deviceId, identityNo);
                    }
                }
                res.ErrCode = 0;
                res.Success = true;
            }
            catch (HttpResponseException ex)
            {
                // This exception only carries the configuration message, so it is returned without
                // an error log entry, unlike the general case.
                res.ErrCode = 500;
                res.ErrMsg = ex.Message;
            }
            catch (Exception e)
            {
                res.ErrCode = 500;
                res.ErrMsg = e.Message;
                Logger.GetRoot().Error("杭州公租房的请求失败", e);
            }
            var resJson = res.ToJObject2();
            Logger.GetRoot().Info(string.Format("杭州公租房的应答:{0}", resJson.ToString(Newtonsoft.Json.Formatting.None)));
            return resJson;
        }
    }
}
