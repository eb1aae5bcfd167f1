/*
 * Accepts a posted batch of tenant records for one product code and checks that a matching enabled
 * Belleno area exists. It checks that device codes and tenants are present, decrypts three
 * personal fields of each tenant inside the raw JSON with the area's OtherKey, and verifies the
 * RSA signature over the decrypted tenants array. Forwarding then runs on a separate thread while
 * the caller gets an immediate reply. Validation failures return FAILE with their message;
 * unexpected exceptions are also logged with their details.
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
    public class BellenoCatTenantAddController : ApiController
    {
        [HttpPost]
        public object Post([FromBody]JObject req, string productCode)
        {
            BellenoResponse response = new BellenoResponse();

            try
            {
                String uri = this.Request.RequestUri.LocalPath;
                string reqStr = req.ToString(Newtonsoft.Json.Formatting.None);

                Logger.GetRoot().Info(string.Format("杭州公租房-住户新增的请求:{0}\r\n{1}", Request.RequestUri.OriginalString, reqStr));

                // Only areas with an enabled Belleno platform whose product code matches the query
                // string are used. When several match, the first one supplies the keys.
                List<tordenia.os.Park.Area.AreaParamsModel> allAreaParams = WSProxyFactory.GetAllAreaParams();
                List<tordenia.os.Park.Area.AreaParamsModel> areaParamss = null;
                if (allAreaParams != null && allAreaParams.Count > 0)
                {
                    areaParamss = allAreaParams.FindAll(a => a.ThirdPlatform != null
                        && a.ThirdPlatform.PlatformNo == "Belleno"
                        && a.ThirdPlatform.IsEnabled
                        && a.ThirdPlatform.ProductCode == productCode);
                }

                if (areaParamss == null || areaParamss.Count == 0)
                {
                    throw new HttpResponseException("车安通不存在配置了杭州公租房设备管理平台的场区。解决办法：登录车安通后台-》点击用户姓名-》设置-》配置物业信息-》第三方平台配置。");
                }

                // The typed object is built here from reqStr, before the decryption below, so
                // residents keeps the tenant values exactly as received; the loop changes only the
                // JObject req.
                BellenoResidentsIssue residents = ObjectFactory.JsonDeserializeWithFormat<BellenoResidentsIssue>(reqStr);
                if (residents.DeviceCodes == null || residents.DeviceCodes.Count == 0)
                {
                    throw new HttpResponseException("设备编号为空");
                }
                if (residents.Tenants == null || residents.Tenants.Count == 0)
                {
                    throw new HttpResponseException("租户信息为空");
                }

                // Each tenant token in req is overwritten in place with the decrypted value, using
                // the first matching area's OtherKey. If a tenant lacks one of the three keys, the
                // indexer yields null and ToString throws; the general catch turns that into
                // FAILE.
                foreach (JToken tenant in req["tenants"])
                {
                    tenant["tenantName"] = BellenoUtil.Decrypt(tenant["tenantName"].ToString(), areaParamss[0].ThirdPlatform.OtherKey);
                    tenant["credentialsNo"] = BellenoUtil.Decrypt(tenant["credentialsNo"].ToString(), areaParamss[0].ThirdPlatform.OtherKey);
                    tenant["tel"] = BellenoUtil.Decrypt(tenant["tel"].ToString(), areaParamss[0].ThirdPlatform.OtherKey);
                }

                // Because the decryption loop has already run, the signature is checked against
                // the compact JSON of the decrypted tenants array, so the sender's signature has
                // to match the plaintext values.
                if (!BellenoUtil.ValidateSign4SHA256withRSA(areaParamss[0].ThirdPlatform.PublicKey, req["tenants"].ToString(Newtonsoft.Json.Formatting.None), residents.Sign))
                {
                    throw new HttpResponseException("无效的签名");
                }


                // Forwarding is fire-and-forget on a new thread that captures residents, the typed
                // object still holding the values as received; the reply below does not wait for
                // it.
                Thread t1 = new Thread(() => BellenoUtil.ForwardData(productCode, uri, residents, "住户新增"));
                t1.Start();

                response.ErrCode = BellenoConfig.SUCCESS;
                response.ErrMsg = "请求成功";

            }
            catch (HttpResponseException ex)
            {
                // Messages thrown as HttpResponseException are returned to the caller without an
                // error log entry.
                response.ErrCode = BellenoConfig.FAILE;
                response.ErrMsg = ex.Message;
            }
            catch (Exception ex)
            {
                response.ErrCode = BellenoConfig.FAILE;
                response.ErrMsg = ex.Message;

                Logger.GetRoot().Error("杭州公租房-住户新增的请求失败", ex);
            }

            JObject res = response.ToJObject();
            Logger.GetRoot().Info(string.Format("杭州公租房-住户新增的应答:{0}", res.ToString(Newtonsoft.Json.Formatting.None)));
            return res;
        }
    }
}
