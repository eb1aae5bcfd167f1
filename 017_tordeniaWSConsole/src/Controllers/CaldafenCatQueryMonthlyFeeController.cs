/*
 * Answers a monthly fee query by forwarding it to every enabled Caldafen area whose AppID equals
 * the serial in the request body. Each area's server is called at the same path, and each reply is
 * converted into a QueryMonthlyFeeRespone. Each reply replaces the previous one, so with several
 * matching areas the last area's result is returned. The first failure stops the loop, and the
 * method then returns the current response with resultCode CODE_FAILURE.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Web.Http;
using tordenia.os.Custom.CaldaFen;
using tordenia.os.CATone;
using tordenia.os.CATone.Server;
using tordenia.os.Util;
using tordenia.os.Util.CaCenter;
using tordenia.os.Park.Area;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using HttpResponseException = tordenia.os.Util.HttpResponseException;

namespace tordenia.WSConsole.Controllers
{
    /// <summary>
    /// 查询车辆月租费用
    /// </summary>
    public class CaldafenCatQueryMonthlyFeeController : ApiController
    {
        /// <summary>
        /// Answers both GET and POST on the same method. The serial in the body selects the areas
        /// whose Caldafen AppID matches it.
        /// </summary>
        [HttpPost]
        [HttpGet]
        public QueryMonthlyFeeRespone Post([FromBody] JObject req)
        {
            // This starts as success. The area list is non-empty by the time the loop runs, so it
            // is always replaced unless an exception occurs first.
            var response = new QueryMonthlyFeeRespone("CODE_SUCCESS");

            try
            {
                var curPath = Request.RequestUri.LocalPath;
                // A missing body leaves req null, which throws here; the general catch turns this
                // into CODE_FAILURE.
                var reqJson = req.ToString(Formatting.None);
                Logger.GetRoot()
                    .Info(string.Format("CMPark查询月租车费用消息的请求:{0}\r\n{1}", Request.RequestUri.OriginalString, reqJson));

                if (req["serial"] == null || string.IsNullOrEmpty(req["serial"].ToString()))
                {
                    throw new HttpResponseException("参数缺失");
                }

                #region 按serial匹配的场区

                // The token's string form is compared. For example, a numeric serial 123 is
                // matched against an AppID of "123".
                var serial = req["serial"].ToString();
                var allAreaParams = WSProxyFactory.GetAllAreaParams();

                List<AreaParamsModel> foundAreaParams = null;
                if (allAreaParams != null && allAreaParams.Count > 0)
                    foundAreaParams = allAreaParams.FindAll(a =>
                            a.ThirdPlatform != null
                            && a.ThirdPlatform.PlatformNo == "Caldafen"
                            && a.ThirdPlatform.IsEnabled
                            && a.ThirdPlatform.AppID == serial);

                if (foundAreaParams == null || foundAreaParams.Count == 0)
                {
                    throw new HttpResponseException("车安通不存在配置了招商CMPark的场区。解决办法：登录车安通后台-》点击用户姓名-》设置-》配置物业信息-》第三方平台配置。");
                }

                #endregion

                var serverService = ObjectFactory.GetService<ServerService>();
                //这里要发送到相关的场区

                foreach (var areaParams in foundAreaParams)
                {
                    // 下发的URI
                    var forwardUrl = HttpHelper.CombinePath(string.Format("{0}:{1}", areaParams.OSServerIP, areaParams.OSServerPort), curPath);
                    // If forwarding to one area fails, later areas are not contacted.
                    var forwardRes = serverService.ForwardDown(areaParams.AreaID, forwardUrl, reqJson, 10000);

                    if (forwardRes.ErrCode != 0) throw new HttpResponseException(forwardRes.ErrMsg);

                    // If several areas match, this assignment overwrites the result from each
                    // earlier area.
                    response = GetResult(forwardRes.Data2 as ForwardResultModel);
                }
            }
            catch (HttpResponseException ex)
            {
                Logger.GetRoot().Error("CMPark查询月租车费用消息的请求失败：" + ex.Message);
                // Only resultCode is changed. Other fields keep the values from the last
                // successful area or from the initial response.
                response.resultCode = "CODE_FAILURE";
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("CMPark查询月租车费用消息的请求失败：", ex);
                response.resultCode = "CODE_FAILURE";
            }

            Logger.GetRoot()
                .Info(string.Format("CMPark查询月租车费用消息的应答:{0}", ObjectFactory.JsonSerializeNoFormat(response)));
            return response;
        }

        private QueryMonthlyFeeRespone GetResult(ForwardResultModel forwardResult)
        {
            // This also covers a Data2 that is not a ForwardResultModel, because the caller uses
            // an as-cast.
            if (forwardResult == null)
            {
                throw new HttpResponseException("客户端无应答");
            }

            QueryMonthlyFeeRespone ret = null;
            ResJsonPacket resPacket = null;

            JObject jResult = JObject.Parse(forwardResult.Result);
            // Two reply shapes are accepted. A reply without "status" is deserialized directly as
            // the response. A reply with "status" is read as a packet, and only its status is
            // used; none of its other content is copied.
            if (jResult["status"] == null)
            {
                //没有body结构
                ret = ObjectFactory.JsonDeserialize<QueryMonthlyFeeRespone>(forwardResult.Result);
            }
            else
            {
                //包含body结构
                resPacket = ResJsonPacket.Create(jResult);

                if (resPacket.Status)
                {
                    ret = new QueryMonthlyFeeRespone("CODE_SUCCESS");
                }
                else
                {
                    // The packet's message becomes the exception text, which the caller logs
                    // before setting CODE_FAILURE.
                    throw new HttpResponseException(resPacket.Message);
                }
            }

            return ret;
        }
    }
}
