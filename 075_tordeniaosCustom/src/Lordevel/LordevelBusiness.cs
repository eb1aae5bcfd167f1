/*
 * Talks to a parking-cloud server at LordevelConfig.ServerAddress. GetToken fetches an access
 * token with a GET carrying appid and secret. The four report methods (incar, outcar,
 * vacancyReport, heartBeat) each take their token from LordevelAccessTokenManager, throw if none
 * is available, stamp it onto the caller's request and POST the request as JSON through
 * LordevelUtil. All four use the same timeout setting, LordevelConfig.InCarUploadTimeOut in
 * seconds. Any exception after the token step becomes a response with code "0", and an empty reply
 * leaves a default-constructed LordevelResponse.
 */
using System;
using tordenia.os.Util;
using System.Net;

namespace tordenia.os.Custom.Lordevel
{
    /// <summary>
    /// Every method here works from static configuration, logging and HTTP helpers, with no
    /// instance fields of its own.
    /// </summary>
    public class LordevelBusiness : LordevelService
    {
        /// <summary>
        /// 获得安全凭证
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public LordevelToken GetToken(LordevelTokenRequest request)
        {
            LordevelToken token = null;
            HttpWebResponse response = null;
            string url = "";
            // The secret is placed in the query string, so this full URL is not written to the log
            // here; logUrl below is the masked copy.
            url = string.Format("{0}/auth/token?appid={1}&secret={2}", LordevelConfig.ServerAddress,
                LordevelConfig.Appid,
                LordevelConfig.Secret);
            try
            {
                string logUrl = string.Format("{0}/auth/token?appid={1}&secret=***", LordevelConfig.ServerAddress,
                    LordevelConfig.Appid);
                Logger.GetRoot().Info(string.Format("【太仓智慧停车平台】准备获取鉴权Token：url：{0} ", logUrl));
                // Ten-second timeout. A failure here is only logged and leaves response null,
                // which the second block turns into a null return.
                response = HttpHelper.CreateGetHttpResponse(url, 10000);
            }
            catch (WebException webex)
            {
                Logger.GetRoot().Error("【太仓智慧停车平台】获取token失败", webex);
                token = null;
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("【太仓智慧停车平台】获取token失败", ex);
                token = null;
            }
            try
            {
                // Reached after a failed request as well, since neither catch above returns.
                if (response == null)
                {
                    Logger.GetRoot().Error("无应答内容。");
                    return null;
                }
                string data = HttpHelper.GetResponseString(response);
                Logger.GetRoot().Info("【太仓智慧停车平台】获取安全凭证：" + data);
                // If reading or parsing throws, the catch only logs, and token is still null, so
                // the caller gets null.
                token = ObjectFactory.JsonDeserialize<LordevelToken>(data);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("【太仓智慧停车平台】获取安全凭证时出现错误。", ex);
            }
            return token;
        }
        /// <summary>
        /// 车辆入场通知
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public LordevelResponse Incar(LordevelRequest request)
        {
            // Returned unchanged when LordevelUtil yields null, which includes a transport failure
            // it has already logged.
            LordevelResponse response = new LordevelResponse();
            string url = string.Format("{0}/parkCloud/incar", LordevelConfig.ServerAddress);
            LordevelToken token = LordevelAccessTokenManager.GetManager().GetAccessToken(LordevelConfig.Appid);
            if (token == null || string.IsNullOrEmpty(token.AccessToken))
            {
                // Thrown outside the try, so a missing token reaches the caller as an exception
                // rather than as a code "0" response.
                throw new Exception("无法获取安全凭证");
            }
            // Writes the token into the caller's own request object before it is serialized.
            request.AccessToken = token.AccessToken;
            string jsonStr = ObjectFactory.JsonSerialize(request);
            try
            {
                // The setting is in seconds and is converted to milliseconds; for example, 15
                // becomes 15000. LordevelUtil catches its own errors and returns null, so the
                // catch below sees failures from deserializing or logging the reply.
                string res = LordevelUtil.CreatePostHttpResponse(url, jsonStr, LordevelConfig.InCarUploadTimeOut * 1000);
                // Only the logged copy is cut to its first 1000 characters, and the log line is
                // written after the POST, so the full payload has already been sent.
                string jsonstring = jsonStr.Length > 1000 ? jsonStr.Substring(0, 1000) : jsonStr;
                Logger.GetRoot().Info(string.Format("【太仓智慧停车-车辆入场通知】send -> incar : \r\n[url,{0}]\r\n[data,{1}]", url, jsonstring));
                if (res != null)
                {
                    Logger.GetRoot().Info("【太仓智慧停车-车辆入场通知】incar -> 接口返回的数据 :\r\n " + res);
                    response = ObjectFactory.JsonDeserialize<LordevelResponse>(res);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("【太仓智慧停车-车辆入场通知】incar -> ERROR 解析车辆入场通知上传的结果失败！", ex);
                // Code "0" marks a local failure, and the message carries the exception text.
                return new LordevelResponse("0", "解析车辆入场通知上传的结果失败，" + ex.Message);
            }
            return response;
        }
        /// <summary>
        /// 车辆出场通知
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public LordevelResponse Outcar(LordevelRequest request)
        {
            LordevelResponse response = new LordevelResponse();
            string url = string.Format("{0}/parkCloud/outcar", LordevelConfig.ServerAddress);
            LordevelToken token = LordevelAccessTokenManager.GetManager().GetAccessToken(LordevelConfig.Appid);
            if (token == null || string.IsNullOrEmpty(token.AccessToken))
            {
                throw new Exception("无法获取安全凭证");
            }
            request.AccessToken = token.AccessToken;
            string jsonStr = ObjectFactory.JsonSerialize(request);
            try
            {
                // Outcar reuses the entry-upload timeout setting rather than a separate one.
                string res = LordevelUtil.CreatePostHttpResponse(url, jsonStr, LordevelConfig.InCarUploadTimeOut * 1000);
                string jsonstring = jsonStr.Length > 1000 ? jsonStr.Substring(0, 1000) : jsonStr;
                Logger.GetRoot().Info(string.Format("【太仓智慧停车-车辆出场通知】send -> outcar : \r\n[url,{0}]\r\n[data,{1}]", url, jsonstring));
                if (res != null)
                {
                    Logger.GetRoot().Info("【太仓智慧停车-车辆出场通知】outcar -> 接口返回的数据 :\r\n " + res);
                    response = ObjectFactory.JsonDeserialize<LordevelResponse>(res);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("【太仓智慧停车-车辆出场通知】outcar -> ERROR 解析车辆出场通知上传的结果失败！", ex);
                return new LordevelResponse("0", "解析车辆出场通知上传的结果失败，" + ex.Message);
            }
            return response;
        }
        /// <summary>
        /// 泊位上传接口
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public LordevelResponse VacancyReport(LordevelRequest request)
        {
            LordevelResponse response = new LordevelResponse();
            string url = string.Format("{0}/parkCloud/vacancyReport", LordevelConfig.ServerAddress);
            LordevelToken token = LordevelAccessTokenManager.GetManager().GetAccessToken(LordevelConfig.Appid);
            if (token == null || string.IsNullOrEmpty(token.AccessToken))
            {
                throw new Exception("无法获取安全凭证");
            }
            request.AccessToken = token.AccessToken;
            string jsonStr = ObjectFactory.JsonSerialize(request);
            // Unlike incar and outcar, the whole payload is logged, untruncated and before the
            // request is sent.
            Logger.GetRoot().Info(string.Format("【太仓智慧停车-空位上报通知】send -> vacancyReport : \r\n[url,{0}]\r\n[data,{1}]", url, jsonStr));
            try
            {
                string res = LordevelUtil.CreatePostHttpResponse(url, jsonStr, LordevelConfig.InCarUploadTimeOut * 1000);
                if (res != null)
                {
                    Logger.GetRoot().Info("【太仓智慧停车-空位上报通知】vacancyReport -> 接口返回的数据 :\r\n " + res);
                    response = ObjectFactory.JsonDeserialize<LordevelResponse>(res);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("【太仓智慧停车-空位上报通知】vacancyReport -> ERROR 解析空位上报通知上传的结果失败！", ex);
                return new LordevelResponse("0", "解析空位上报通知上传的结果失败，" + ex.Message);
            }
            return response;
        }
        /// <summary>
        /// 道闸心跳上报接口
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public LordevelResponse HeartBeat(LordevelRequest request)
        {
            LordevelResponse response = new LordevelResponse();
            string url = string.Format("{0}/parkCloud/heartBeat", LordevelConfig.ServerAddress);
            LordevelToken token = LordevelAccessTokenManager.GetManager().GetAccessToken(LordevelConfig.Appid);
            if (token == null || string.IsNullOrEmpty(token.AccessToken))
            {
                throw new Exception("无法获取安全凭证");
            }
            request.AccessToken = token.AccessToken;
            string jsonStr = ObjectFactory.JsonSerialize(request);
            Logger.GetRoot().Info(string.Format("【太仓智慧停车-道闸心跳上报通知】send -> heartBeat : \r\n[url,{0}]\r\n[data,{1}]", url, jsonStr));
            try
            {
                // A null reply here also yields the empty default response, not a code "0" one.
                string res = LordevelUtil.CreatePostHttpResponse(url, jsonStr, LordevelConfig.InCarUploadTimeOut * 1000);
                if (res != null)
                {
                    Logger.GetRoot().Info("【太仓智慧停车-道闸心跳上报通知】heartBeat -> 接口返回的数据 :\r\n " + res);
                    response = ObjectFactory.JsonDeserialize<LordevelResponse>(res);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("【太仓智慧停车-道闸心跳上报通知】heartBeat -> ERROR 解析道闸心跳上报通知上传的结果失败！", ex);
                return new LordevelResponse("0", "解析道闸心跳上报通知上传的结果失败，" + ex.Message);
            }
            return response;
        }
    }
}
