/*
 * Talks to the Belleno platform through JSON POSTs made by BellenoUtil.CreatePostHttpResponse.
 * GetToken and RefreshToken build different request bodies and share RequestToken, which turns the
 * reply's data object into a token model with its owner, creation time and early refresh time set.
 * The upload methods serialize a model and share Upload, which appends appId and accessToken to
 * the URL and uses a per-kind timeout from BellenoConfig. Every public method catches its own
 * exceptions and reports them as a ResResult with BellenoConfig.FAILE, so callers only need to
 * check ErrCode.
 */
using System;
using Newtonsoft.Json.Linq;
using tordenia.os.Util;

namespace tordenia.os.Custom.Belleno
{
    /// <summary>
    /// 杭州公租房平台对接业务（令牌获取/刷新、人脸识别记录、告警、设备状态上传、指令状态回调）
    /// </summary>
    public class BellenoBusiness : BellenoService
    {
        #region 令牌

        /// <summary>
        /// 获取token
        /// </summary>
        public ResResult GetToken(ThirdTokenRequest tokenRequest)
        {
            JObject body = new JObject();
            body["appId"] = tokenRequest.AppID;
            body["appSecret"] = tokenRequest.AppSecret;
            return RequestToken(tokenRequest, body, "获取");
        }

        /// <summary>
        /// 刷新token
        /// </summary>
        public ResResult RefreshToken(ThirdTokenRequest tokenRequest)
        {
            JObject body = new JObject();
            body["appId"] = tokenRequest.AppID;
            body["refreshToken"] = tokenRequest.RefreshToken;
            return RequestToken(tokenRequest, body, "刷新");
        }

        /// <summary>
        /// desc only labels the log lines. A non-zero ErrCode from the platform is returned
        /// unchanged, so the caller sees the platform's own code and message.
        /// </summary>
        private ResResult RequestToken(ThirdTokenRequest tokenRequest, JObject body, string desc)
        {
            try
            {
                Logger.GetRoot().Info(string.Format("杭州公租房-{0}token[AppID={1}]，url:{2}", desc, tokenRequest.AppID, tokenRequest.Url));
                BellenoResponse response = BellenoUtil.CreatePostHttpResponse(tokenRequest.Url, body.ToString(Newtonsoft.Json.Formatting.None));
                if (response.ErrCode != 0)
                {
                    Logger.GetRoot().Error(string.Format("杭州公租房-{0}token失败：{1}", desc, response.ErrMsg));
                    return new ResResult(response.ErrCode, response.ErrMsg);
                }
                // Data that is missing or is not a JSON object, such as an array, is treated as a
                // failure instead of being parsed.
                JObject data = response.Data as JObject;
                if (data == null)
                {
                    return new ResResult(BellenoConfig.FAILE, "应答中无token数据");
                }
                CATone.Token.TokenModel token = new BellenoTokenInfo(data).ToTokenModel();
                // Example for the refresh time set below: with ExpireDateTime at 12:00:00 and
                // AheadOfTimeOnRefreshAccessToken at 300, RefreshDateTime becomes 11:55:00.
                token.TokenOwner = tokenRequest.AppID;
                token.CreateDateTime = DateTime.Now;
                // 提前刷新：到期前 AheadOfTimeOnRefreshAccessToken 秒由 ThirdTokenManager 重新获取
                token.RefreshDateTime = token.ExpireDateTime.AddSeconds(-tokenRequest.AheadOfTimeOnRefreshAccessToken);
                return new ResResult(0, response.ErrMsg, token);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("杭州公租房-{0}token时出现错误", desc), ex);
                return new ResResult(BellenoConfig.FAILE, ex.Message);
            }
        }

        #endregion

        #region 上传

        /// <summary>
        /// 推送人脸识别记录
        /// </summary>
        public ResResult UploadFaceRecord(int areaId, string appid, string token, string url, BellenoFaceRecord model)
        {
            return Upload(areaId, appid, token, url, ObjectFactory.JsonSerializeNoFormat(model), BellenoConfig.FaceRecordUploadTimeout, "人脸识别记录");
        }

        /// <summary>
        /// 推送告警数据
        /// </summary>
        public ResResult UploadAlarm(int areaId, string appid, string token, string url, BellenoAlarmInfo model)
        {
            return Upload(areaId, appid, token, url, ObjectFactory.JsonSerializeNoFormat(model), BellenoConfig.AlarmInfoUploadTimeout, "告警数据");
        }

        /// <summary>
        /// 推送自定义采集设备状态数据
        /// </summary>
        public ResResult UploadDeviceStatus(int areaId, string appid, string token, string url, BellenoDeviceStatus model)
        {
            return Upload(areaId, appid, token, url, ObjectFactory.JsonSerializeNoFormat(model), BellenoConfig.DeviceStatusUploadTimeout, "设备状态");
        }

        /// <summary>
        /// 人脸识别交互结果异步通知
        /// </summary>
        public ResResult NotifyState(string domainUrl, BellenoInsStateAsync model)
        {
            // Posts to the given domain URL without the appId/accessToken query, using
            // CreatePostHttpResponse's default 10000 ms timeout.
            try
            {
                string data = ObjectFactory.JsonSerializeNoFormat(model);
                Logger.GetRoot().Info(string.Format("杭州公租房-指令状态异步回调，url:{0}, data:{1}", domainUrl, data));
                return BellenoUtil.CreatePostHttpResponse(domainUrl, data).ToResResult();
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("杭州公租房-指令状态异步回调时出现错误", ex);
                return new ResResult(BellenoConfig.FAILE, ex.Message);
            }
        }

        /// <summary>
        /// 以 appId 和 accessToken 为查询参数，把数据 POST 到平台地址
        /// </summary>
        private ResResult Upload(int areaId, string appid, string token, string url, string data, int timeout, string desc)
        {
            try
            {
                // The separator depends on the URL: "…/api" becomes "…/api?appId=A&accessToken=T",
                // while "…/api?x=1" becomes "…/api?x=1&appId=A&accessToken=T". Both values are
                // URL-encoded. A null url throws here and ends in the catch as a FAILE result.
                string postUrl = string.Format("{0}{1}appId={2}&accessToken={3}", url, url.Contains("?") ? "&" : "?",
                    HttpHelper.UrlEncode(appid), HttpHelper.UrlEncode(token));
                // The log line carries the base url, not postUrl, so the appId and token query is
                // not written to the log.
                Logger.GetRoot().Info(string.Format("杭州公租房-上传{0}[场区ID={1}]，url:{2}, data:{3}", desc, areaId, url, data));
                return BellenoUtil.CreatePostHttpResponse(postUrl, data, timeout).ToResResult();
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("杭州公租房-上传{0}时出现错误", desc), ex);
                return new ResResult(BellenoConfig.FAILE, ex.Message);
            }
        }

        #endregion
    }
}
