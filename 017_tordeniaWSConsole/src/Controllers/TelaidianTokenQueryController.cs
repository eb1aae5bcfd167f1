/*
 * Issues a fresh access token to the configured operator. The envelope fields are checked first,
 * then the signature with CASignKey. Data is decrypted with the AES key and IV and its
 * OperatorSecret is compared with the configured operator key. A successful TokenService reset
 * publishes the new token through TelaidianAccessTokenManager. Every path, success or failure,
 * ends in the same step that builds the token payload, encrypts it and signs the whole response,
 * so the caller always gets an encrypted, signed envelope.
 */
using System;
using System.Web.Http;
using tordenia.os.CATone.Charging;
using tordenia.os.CATone.Charging.Telaidian;
using tordenia.os.CATone.Token;
using tordenia.os.Util;
using tordenia.Util;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Logger = tordenia.os.Util.Logger;
using ObjectFactory = tordenia.os.Util.ObjectFactory;
using DateUtil = tordenia.os.Util.DateUtil;

namespace tordenia.WSConsole.Controllers
{
    /// <summary>
    /// 【特来电】获取TOKEN接口
    /// </summary>
    public class TelaidianTokenQueryController : ApiController
    {
        [HttpPost, HttpGet]
        public TelaidianResponse Post([FromBody]JObject req)
        {
            // Every branch and both catch blocks assign response before the shared
            // post-processing, so it is never null there; token stays null unless the reset
            // succeeded.
            TelaidianResponse response = null;
            TelaidianResquest request = null;
            TokenModel token = null;
            try
            {
                String uri = this.Request.RequestUri.LocalPath;
                string reqStr = req.ToString(Formatting.None);

                Logger.GetRoot().Info(string.Format("（特来电）请求Token的请求:{0}\r\n{1}", Request.RequestUri.OriginalString, reqStr));

                request = ObjectFactory.JsonDeserialize<TelaidianResquest>(reqStr);
                // OperatorID must equal the configured TelaidianOperatorID and Data, TimeStamp,
                // Seq and Sig must all be non-empty, or the call fails with code 4003.
                if (string.IsNullOrEmpty(request.OperatorID)
                    || request.OperatorID != ChargingConfig.TelaidianOperatorID
                    || string.IsNullOrEmpty(request.Data)
                    || string.IsNullOrEmpty(request.TimeStamp)
                    || string.IsNullOrEmpty(request.Seq)
                    || string.IsNullOrEmpty(request.Sig))
                {
                    throw new CAException(4003, "POST参数不合法");
                }

                if (!TelaidianUtil.ValidateSign(request, ChargingConfig.CASignKey))
                {
                    throw new CAException(4001, "签名错误");
                }

                // Decryption happens only after the signature check passes; an empty decrypted
                // result is rejected with 4004.
                string reqData = TelaidianUtil.DecryptData(request.Data, ChargingConfig.CAAesKey, ChargingConfig.CAAesIV);
                if (string.IsNullOrEmpty(reqData))
                {
                    throw new CAException(4004, "数据为空");
                }
                JObject jOjbReqData = JObject.Parse(reqData);

                // A missing OperatorSecret key and a wrong value both give 4004; the comparison is
                // on the token's string form.
                if ((jOjbReqData["OperatorSecret"] == null) || (jOjbReqData["OperatorSecret"]).ToString() != ChargingConfig.CAOperatorKey)
                {
                    throw new CAException(4004, "系统运营商密钥无效");
                }

                TokenService service = ObjectFactory.GetService<TokenService>();
                // ResetToken receives the same fixed arguments on every call, independent of
                // anything in the request.
                ResResult resResult = service.ResetToken("123455555", 2, 7200);
                if (resResult.ErrCode != 0)
                {
                    response = new TelaidianResponse(500, resResult.ErrMsg);
                }
                else
                {
                    response = new TelaidianResponse(0, "请求成功");

                    token = resResult.Data2 as TokenModel;

                    // The shared manager's CAToken is replaced on each successful call, so later
                    // readers of the manager see only the latest token.
                    TelaidianAccessTokenManager.GetManager().CAToken = token;

                    Logger.GetRoot().Info(string.Format("特来电Token已更新，过期时间：{0}", DateUtil.Format(token.ExpireDateTime)));
                }
            }
            catch(CAException ex)
            {
                Logger.GetRoot().Error("（特来电）请求Token的请求失败：" + ex.Message);
                response = new TelaidianResponse(ex.Code, ex.Message);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("（特来电）请求Token的请求失败：", ex);
                // Unexpected failures, for example a null body or invalid JSON inside Data, are
                // all reported as 4004 with the exception message.
                response = new TelaidianResponse(4004, ex.Message);
            }

            // The order matters: Data is built from token, which is null when no token was
            // obtained. Data is then encrypted, and the signature is computed last because it must
            // cover the encrypted Data.
            response.Data = response.ToTokenResponseData(token, ChargingConfig.TelaidianOperatorID);
            response.Data = TelaidianUtil.EncryptData(response.Data, ChargingConfig.CAAesKey, ChargingConfig.CAAesIV);
            response.Sig = TelaidianUtil.Sign(response, ChargingConfig.CASignKey);

            Logger.GetRoot().Info(string.Format("（特来电）请求Token的应答:{0}", ObjectFactory.JsonSerializeNoFormat<TelaidianResponse>(response)));
            return response;
        }
    }
}
