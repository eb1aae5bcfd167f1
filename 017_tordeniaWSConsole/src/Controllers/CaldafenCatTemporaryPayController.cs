/*
 * Receives the CMPark temporary-parking bill push and relays it to the matching parking area's own
 * server. The request's serial is matched against the AppID of every enabled area whose third
 * platform is "Caldafen". The compact JSON is forwarded to each match through
 * ServerService.ForwardDown, on the same local path as the incoming request. The forwarded reply
 * is then turned into a CaldafenRespone. All errors are caught and logged, so the caller always
 * gets a response body, with resultCode set to CODE_FAILURE on any error.
 */
using tordenia.os.Custom.MIBEVIK;
using tordenia.os.CATone;
using tordenia.os.CATone.Server;
using tordenia.os.Custom.CaldaFen;
using tordenia.os.Park.Area;
using tordenia.os.Util;
using tordenia.os.Util.CaCenter;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Web.Http;
using System.Web.Http.Results;
using HttpResponseException = tordenia.os.Util.HttpResponseException;

namespace tordenia.WSConsole.Controllers
{
    /// <summary>
    /// 厦门CMPark对接-缴费账单下发，临时停车账单推送的相应
    /// </summary>
    public class CaldafenCatTemporaryPayController : ApiController
    {
        public CaldafenCatTemporaryPayController()
        {
        }

        [HttpPost]
        [HttpGet]
        public CaldafenRespone Post([FromBody] JObject req)
        {
            CaldafenRespone respone = new CaldafenRespone("CODE_SUCCESS");
            try
            {
                string currentLocalPath = base.Request.RequestUri.LocalPath;
                string reqJson = req.ToString(Newtonsoft.Json.Formatting.None);

                Logger.GetRoot().Info($"CMPark下发临时车缴费账单消息的请求:{Request.RequestUri.OriginalString}\r\n{reqJson}");
                // A missing or empty serial throws HttpResponseException. The catch below turns it
                // into CODE_FAILURE.
                if (req["serial"] == null || string.IsNullOrEmpty(req["serial"].ToString()))
                    throw new HttpResponseException("参数缺失");
                string serial = req["serial"].ToString();
                #region 找到车安通配置的招商的场区
                var allparams = tordenia.os.CATone.WSProxyFactory.GetAllAreaParams();
                List<AreaParamsModel> caldafenParams = null;
                if (allparams != null && allparams.Count > 0)
                {
                    // All four conditions must hold. An area with no ThirdPlatform, a different
                    // platform number, the platform turned off or another AppID is skipped.
                    caldafenParams = allparams.FindAll(a => a.ThirdPlatform != null && 
                    a.ThirdPlatform.PlatformNo == "Caldafen" && 
                    a.ThirdPlatform.IsEnabled &&
                    a.ThirdPlatform.AppID == serial
                    );
                }
                if (caldafenParams == null || caldafenParams.Count == 0)
                {
                    throw new HttpResponseException("车安通不存在配置了招商CMPark的场区。解决办法：登录车安通后台-》点击用户姓名-》设置-》配置物业信息-》第三方平台配置。");
                }
                #endregion
                //车安通服务
                var service = ObjectFactory.GetService<ServerService>();
                // respone is overwritten on each pass, so with several matching areas the last
                // one's result is returned. A non-zero ErrCode stops the loop and leaves the
                // remaining areas without the message.
                foreach (var caldafenPar in caldafenParams)
                {
                    // The area server's "ip:port" is joined with the incoming local path, so the
                    // area server gets the same route this controller was called on.
                    string url = HttpHelper.CombinePath($"{caldafenPar.OSServerIP}:{caldafenPar.OSServerPort}", currentLocalPath);
                    ResResult resultInfo = service.ForwardDown(caldafenPar.AreaID, url, reqJson, 10 * 1000);
                    if (resultInfo.ErrCode != 0)
                        throw new HttpResponseException(resultInfo.ErrMsg);

                    respone = GetResult(resultInfo.Data2 as ForwardResultModel);
                }
            }
            catch (HttpResponseException ex)
            {
                Logger.GetRoot().Error($"CMPark下发临时车缴费账单消息的请求失败：" + ex.Message);
                respone.resultCode = "CODE_FAILURE";
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error($"CMPark下发临时车缴费账单消息的请求失败：", ex);
                respone.resultCode = "CODE_FAILURE";
            }

            Logger.GetRoot().Info($"CMPark下发临时车缴费账单消息的应答:{ObjectFactory.JsonSerializeNoFormat(respone)}");
            return respone;
        }

        /// <summary>
        /// A null forward result means the client did not reply. It is reported as failure by
        /// throwing.
        /// </summary>
        private CaldafenRespone GetResult(ForwardResultModel forwardResult)
        {
            if(forwardResult == null)
                throw new HttpResponseException("客户端无应答");
            CaldafenRespone respone = null;
            ResJsonPacket resJsonPacket = null;
            // JObject.Parse throws if the result is not a JSON object. The general catch in Post
            // then returns CODE_FAILURE.
            JObject resJsonObj = JObject.Parse(forwardResult.Result);
            // With no "status" key, the reply is read as a CaldafenRespone as it stands. With the
            // key present, it is a ResJsonPacket, and only a true Status becomes CODE_SUCCESS.
            if (resJsonObj["status"] == null)
            {
                respone = ObjectFactory.JsonDeserialize<CaldafenRespone>(forwardResult.Result);
            }
            else
            {
                resJsonPacket = ResJsonPacket.Create(resJsonObj);
                if (resJsonPacket.Status)
                {
                    respone = new CaldafenRespone("CODE_SUCCESS");
                }
                else
                {
                    throw new HttpResponseException(resJsonPacket.Message);
                }
            }
            return respone;
        }
    }
}
