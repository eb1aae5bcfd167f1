/*
 * Answers a temporary-vehicle fee query by finding every area whose enabled third-party platform
 * is Caldafen and whose AppID equals the request's serial. The raw body is forwarded to each such
 * area's server at the same local path through ServerService.ForwardDown, and GetResult turns each
 * reply into the response. The last area processed decides what is returned. Any failure, thrown
 * on purpose or not, is logged and becomes CODE_FAILURE rather than propagating, and the final
 * response is always logged.
 */
using tordenia.os.CATone;
using tordenia.os.CATone.Server;
using tordenia.os.Custom.CaldaFen;
using tordenia.os.Park.Area;
using tordenia.os.Util;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Web.Http;
using HttpResponseException = tordenia.os.Util.HttpResponseException;

namespace tordenia.WSConsole.Controllers
{
    //http://127.0.0.1/api/v3/cmparkcat/queryTemporaryFee
    public class CaldafenCatQueryTemporaryFeeController : ApiController
    {
        public CaldafenCatQueryTemporaryFeeController()
        {

        }

        [HttpGet,HttpPost]
        public QueryTemporaryFeeRespone Post([FromBody] JObject req)
        {
            // Starts as success, so failure can only be reported through the catch blocks.
            var result = new QueryTemporaryFeeRespone("CODE_SUCCESS");

            try
            {
                var path = base.Request.RequestUri.LocalPath;
                // A null body throws here; the general handler catches it and the result becomes
                // CODE_FAILURE.
                var reqStr = req.ToString(Formatting.None);
                Logger.GetRoot().Info($"CMPark查询临时车费用消息的请求:{base.Request.RequestUri.OriginalString}\r\n{reqStr}");
                if(req["serial"] == null || string.IsNullOrEmpty(req["serial"].ToString()))
                {
                    throw new HttpResponseException("参数缺失");
                }
                var serial = req["serial"].ToString();
                var allAreaPrams = WSProxyFactory.GetAllAreaParams();
                List<AreaParamsModel> caldafenAreaParams = null;
                if (allAreaPrams != null && allAreaPrams.Count > 0)
                {
                    // With serial "A1", only areas whose ThirdPlatform has PlatformNo "Caldafen",
                    // IsEnabled true and AppID "A1" are kept; areas with no ThirdPlatform are
                    // skipped.
                    caldafenAreaParams = allAreaPrams.FindAll(a => a.ThirdPlatform != null 
                    && a.ThirdPlatform.PlatformNo == "Caldafen" 
                    && a.ThirdPlatform.IsEnabled 
                    && a.ThirdPlatform.AppID == serial);
                }

                if (caldafenAreaParams == null || caldafenAreaParams.Count == 0)
                {
                    throw new HttpResponseException("车安通不存在配置了招商CMPark的场区。解决办法：登录车安通后台-》点击用户姓名-》设置-》配置物业信息-》第三方平台配置。");
                }


                var caldafenCatSvc = ObjectFactory.GetService< ServerService>();
                foreach (var item in caldafenAreaParams)
                {
                    // The target keeps the incoming local path, so each area server receives the
                    // same route on its own IP and port.
                    var uri = HttpHelper.CombinePath($"{item.OSServerIP}:{item.OSServerPort}", path);
                    var forwardResult = caldafenCatSvc.ForwardDown(item.AreaID, uri, reqStr);
                    // A non-zero ErrCode from any area leaves the loop through the catch, so later
                    // areas are not contacted.
                    if (forwardResult.ErrCode != 0)
                    {
                        throw new HttpResponseException(forwardResult.ErrMsg);
                    }

                    result = GetResult(forwardResult.Data2 as ForwardResultModel);
                }

            }
            catch (HttpResponseException err)
            {
                Logger.GetRoot().Error("CMPark查询临时车费用消息的请求失败：" + err.Message);
                result.resultCode = "CODE_FAILURE";
            }
            catch (Exception err)
            {
                Logger.GetRoot().Error("CMPark查询临时车费用消息的请求失败：" , err);
                result.resultCode = "CODE_FAILURE";
            }

            Logger.GetRoot().Info($"CMPark查询临时车费用消息的应答:{ObjectFactory.JsonSerializeNoFormat(result)}");

            return result;
        }

        private QueryTemporaryFeeRespone GetResult(ForwardResultModel forwardResult)
        {
            if (forwardResult == null)
            {
                // A missing reply throws, which Post turns into CODE_FAILURE.
                throw new HttpResponseException("客户端无应答");
            }
            QueryTemporaryFeeRespone result = null;
            tordenia.os.Util.CaCenter.ResJsonPacket caRes = null;
            var obj = JObject.Parse(forwardResult.Result);
            // A reply without a status field is deserialized directly as the fee response. A reply
            // with one is read as a ResJsonPacket: a true Status becomes a bare success response
            // with no fee data, and false throws its message.
            if(obj["status"] == null)//非本系统推送过来的返回
            {
                result = ObjectFactory.JsonDeserialize<QueryTemporaryFeeRespone>(forwardResult.Result);
            }
            else//本系统推送回来的返回
            {
                caRes = tordenia.os.Util.CaCenter.ResJsonPacket.Create(obj);
                if (caRes.Status)
                {
                    result = new QueryTemporaryFeeRespone("CODE_SUCCESS");
                }
                else 
                {
                    throw new HttpResponseException(caRes.Message);
                }
            }

            return result;
        }
    }
}
