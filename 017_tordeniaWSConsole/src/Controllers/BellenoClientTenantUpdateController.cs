/*
 * Handles a POST that updates residents on devices. It has the same shape as the delete handler:
 * read, log and deserialize the body, then require ThirdPlatform. For each device and tenant pair,
 * it decrypts the name, ID number and phone with ThirdPlatform.OtherKey. It then builds a
 * UserModel and a PersonInfoModel and passes both to UpdatePersonInfo. Failures become ErrCode
 * 500, and the response is always logged.
 */
using tordenia.os.Util;
using tordenia.os.Pub.User;
using tordenia.os.Custom.Belleno;
using tordenia.os.Custom.TorbeVio.PersonInfo;
using Newtonsoft.Json.Linq;
using System;
using System.Net.Http;
using System.Web.Http;
using HttpResponseException = tordenia.os.Util.HttpResponseException;

namespace tordenia.WSConsole.Controllers
{
    public class BellenoClientTenantUpdateController : ApiController
    {
        [HttpPost]
        public object Post([FromBody] JObject req, string productCode)
        {
            var res = new ResResult();
            try
            {
                var reqJson = Request.Content.ReadAsStringAsync().Result;
                Logger.GetRoot().Info(string.Format("杭州公租房住户修改的请求:{0}\r\n{1}", Request.RequestUri.OriginalString, reqJson));
                var userService = ObjectFactory.GetService<UserService>();
                var personInfoService = ObjectFactory.GetService<PersonInfoService>();

                var issue = ObjectFactory.JsonDeserializeWithFormat<BellenoResidentsIssue>(reqJson);
                if (BellenoUtil.ThirdPlatform == null)
                {
                    throw new HttpResponseException("车安通未设置第三方平台数据对接配置");
                }

                foreach (var t in issue.DeviceCodes)
                {
                    foreach (var v in issue.Tenants)
                    {
                        // Decryption runs again for each device even though the tenant values are
                        // the same on every pass.
                        var userName = BellenoUtil.Decrypt(v.TenantName, BellenoUtil.ThirdPlatform.OtherKey);
                        var identityNo = BellenoUtil.Decrypt(v.CredentialsNo, BellenoUtil.ThirdPlatform.OtherKey);
                        var deviceId = BellenoUtil.GetDeviceId(t);
                        var mobile = BellenoUtil.Decrypt(v.Tel, BellenoUtil.ThirdPlatform.OtherKey);

                        // Mappings: Sex 0 gives Gender 1 and any other value gives 2. State 1
                        // gives Status 2 and any other value gives 0. All date fields, including
                        // Birthday and IdentityExpireDate, are set to the current time.
                        var user = new UserModel
                        {
                            UserNo = v.TenantCode,
                            PersonCode = v.TenantCode,
                            FstName = userName,
                            IdentityNo = identityNo,
                            Gender = v.Sex == 0 ? 1 : 2,
                            Mobile = mobile,
                            Status = v.State == 1 ? 2 : 0,//公租房：0-已退房；1-正常，车安通：0-禁用，1-可用,2-未同步
                            HomeAddr = v.Address,
                            CompanyName = v.GardenName,
                            Birthday = DateTime.Now,
                            CreateDate = DateTime.Now,
                            CompanyEnterTime = DateTime.Now,
                            OperDate = DateTime.Now,
                            IdentityExpireDate = DateTime.Now,
                            UpdateDate = DateTime.Now
                        };
                        // Across the device loop, these models differ only in DeviceID, so the
                        // same tenant data is sent once per device.
                        var person = new PersonInfoModel
                        {
                            Name = userName,
                            UserNo = v.TenantCode,
                            DeviceID = deviceId,
                            Identification = identityNo
                        };
                        personInfoService.UpdatePersonInfo(person, user);
                    }
                }
                res.ErrCode = 0;
                res.Success = true;
            }
            catch (HttpResponseException ex)
            {
                // A missing ThirdPlatform is reported with its message but is not logged as an
                // error.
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
