/*
 * Receives charging-order pushes from Telaidian. It checks the bearer token and the request fields
 * before handing the order to TelaidianService. Any failed check throws a CAException with a code,
 * which becomes an error response. That response's data is built, encrypted with the configured
 * AES key and IV, and then signed. A request that passes all checks is processed and answered by
 * PushChargingOrder, using the same keys.
 */
using tordenia.os.CATone.Charging;
using tordenia.os.CATone.Charging.Telaidian;
using tordenia.os.Util;
using tordenia.Util;
using Logger = tordenia.os.Util.Logger;
using ObjectFactory = tordenia.os.Util.ObjectFactory;
using Newtonsoft.Json.Linq;
using System;
using System.Net;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Web.Http;
using System.Web.Http.Controllers;
using System.Web.Http.Results;

namespace tordenia.WSConsole.Controllers
{
    //特来电订单业务接收
    public class TelaidianChargingNotifyController : ApiController
    {
        public TelaidianChargingNotifyController()
        {
        }

        [HttpPost]
        [HttpGet]
        public TelaidianResponse Post([FromBody] JObject req)
        {
            TelaidianResponse respone = null;
            TelaidianResquest request = null;
            try
            {
                string currentLocalPath = base.Request.RequestUri.LocalPath;
                string reqJson = req.ToString(Newtonsoft.Json.Formatting.None);
                Logger.GetRoot().Info($"（特来电）推送停车票的请求:{Request.RequestUri.OriginalString}\r\n{reqJson}");
                #region 验证AccessToken
                if (Request.Headers == null || Request.Headers.GetValues("Authorization") == null)
                    throw new CAException(4002, $"缺少Token");
                // Fails when the token manager holds no token, or when that token's expiry is
                // earlier than local time now.
                if (TelaidianAccessTokenManager.GetManager().CAToken == null)
                    throw new CAException(4002, $"Token不存在");
                if (TelaidianAccessTokenManager.GetManager().CAToken.ExpireDateTime < DateTime.Now)
                    throw new CAException(4002, $"Token已过期");
                var accessTokens = Request.Headers.GetValues("Authorization");
                bool found = false;
                foreach (string accessTokenItem in accessTokens)
                {
                    // Values of seven characters or fewer are skipped. Substring(7) drops the
                    // first seven characters, so "Bearer abc" is checked as "abc". One valid value
                    // among several headers is enough.
                    if (string.IsNullOrEmpty(accessTokenItem) || accessTokenItem.Length <= 7)
                        continue;
                    if (TelaidianAccessTokenManager.GetManager().ValidateCAToken(accessTokenItem.Substring(7)))
                    {
                        found = true;
                        break;
                    }
                }
                if (!found)
                    throw new CAException(4002, $"Token错误");
                #endregion
                request = ObjectFactory.JsonDeserialize<TelaidianResquest>(reqJson);
                // OperatorID must equal the configured TelaidianOperatorID, and Data, TimeStamp,
                // Seq and Sig must all be present. Anything else gives code 4003.
                if (string.IsNullOrEmpty(request.OperatorID) || request.OperatorID != ChargingConfig.TelaidianOperatorID || 
                    string.IsNullOrEmpty(request.Data) || string.IsNullOrEmpty(request.TimeStamp) || string.IsNullOrEmpty(request.Seq) || string.IsNullOrEmpty(request.Sig))
                    throw new CAException(4003, $"POST参数不合法");
            }
            catch (CAException ex)
            {
                Logger.GetRoot().Error($"（特来电）推送停车票的请求失败：" + ex.Message);
                respone = new TelaidianResponse(ex.Code, ex.Message);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error($"（特来电）推送停车票的请求失败：", ex);
                respone = new TelaidianResponse(4004, ex.Message);
            }
            // respone is non-null only when a catch block ran, so here it signals a failed check.
            if (respone != null)
            {
                respone.Data = respone.ToChargingOrderResponseData("");
                
                // Data is encrypted before Sign is called, so the signature covers the encrypted
                // data.
                respone.Data = TelaidianUtil.EncryptData(respone.Data, ChargingConfig.CAAesKey, ChargingConfig.CAAesIV);
                respone.Sig = TelaidianUtil.Sign(respone, ChargingConfig.CASignKey);
            }
            else
            {
                // Reached only when every check passed, so request is non-null here.
                var telaidianService = ObjectFactory.GetService<TelaidianService>();
                respone = telaidianService.PushChargingOrder(request, ChargingConfig.CAAesKey, ChargingConfig.CAAesIV, ChargingConfig.CASignKey);
            }

            Logger.GetRoot().Info($"（特来电）推送停车票的应答:{ObjectFactory.JsonSerializeNoFormat(respone)}");
            return respone;
        }
    }
}
