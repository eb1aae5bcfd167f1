/*
 * Calls the member service over HTTP: GetMember queries by plate and merchant with a GET, and
 * AddVipMember posts a list of fixed-user records. Both use separate try blocks for sending the
 * request and for reading the reply, so the error codes show which stage failed. GetMember passes
 * the server's JSON back as a string, or a serialized WSResult on failure. AddVipMember returns a
 * WSResult object built from the reply or from the failure.
 */
namespace tordenia.os.Custom.CyveLia.User
{
    using tordenia.os.Util;
    using log4net;
    using Newtonsoft.Json;
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Net;

    /// <summary>
    /// 对用户的业务逻辑.
    /// </summary>
    public class UserBusiness : UserService
    {
        /// <summary>
        /// 通过车牌号和商户id查询会员信息.
        /// </summary>
        /// <param name="carLicense">车牌号.</param>
        /// <param name="merchantId">商户id.UUID的格式，长度为32字符,如 c7fceb4c6c7c41698c52bab69aff7e9f</param>
        /// <returns>返回会员信息.</returns>
        public string GetMember(string merchantId, string carLicense)
        {
            // The endpoint comes from config key cyvelia.getMember.address; the shared GET
            // parameters go first, then the plate and merchant id, which are inserted without URL
            // encoding.
            string url = Config.Get("cyvelia.getMember.address");
            url = string.Format("{0}?{1}&carLicense={2}&merchantId={3}", url, CyveLia.HttpHelper.GetHttpGetParams(), carLicense, merchantId);
            HttpWebResponse response = null;
            Logger.GetRoot().Debug("params:\r\n" + url);

            try
            {
                response = Util.HttpHelper.CreateGetHttpResponse(url, CyveLiaConfig.GetMemberTimeout, null, null);
            }
            catch (WebException ex)
            {
                Logger.GetRoot().Error("无法通过车牌号和商户id查询会员信息", ex);
                // A network failure returns code 1 with the exception message; any other send
                // failure also uses code 1 but with a fixed message.
                return ObjectFactory.JsonSerialize<WSResult>(new WSResult(1, ex.Message));
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法通过车牌号和商户id查询会员信息", ex);
                return ObjectFactory.JsonSerialize<WSResult>(new WSResult(1, "无法通过车牌号和商户id查询会员信息"));
            }

            try
            {
                // The reply text is returned verbatim and not parsed, so callers receive whatever
                // JSON the server sent.
                string jsons = Util.HttpHelper.GetResponseString(response);
                Logger.GetRoot().Debug("返回数据：\r\n" + jsons);
                return jsons;
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法解析会员信息", ex);
                // Code 2 here means the request succeeded but its reply could not be read.
                return ObjectFactory.JsonSerialize<WSResult>(new WSResult(2, "无法解析会员信息"));
            }
        }

        /// <summary>
        /// 注册/更新/注销固定用户.
        /// </summary>
        /// <param name="infos">用户信息集合，以数组方式存于json中.</param>
        /// <returns>成功返回：{"retcode":0},失败：{"retcode":-1,"msg":失败的原因}.</returns>
        public WSResult AddVipMember(List<CarFreeTimeInfo> infos)
        {
            // An empty or null list is rejected with code 1 before any request is made.
            if (infos == null || infos.Count == 0)
            {
                return new WSResult(1, "固定用户信息不能为空");
            }

            WSResult ret = null;
            HttpWebResponse response = null;
            string url = Config.Get("cyvelia.addVipMember.address");
            string data = ObjectFactory.JsonSerialize(infos);
            // Only the JSON list is URL-encoded, using Config.DefaultEncoding, and appended after
            // the shared POST parameters as the carFreeTimes form field.
            string datas = CyveLia.HttpHelper.GetHttpPostParams() + "&carFreeTimes=" + Util.HttpHelper.UrlEncode(data, Config.DefaultEncoding);
            Logger.GetRoot().Debug("data:\r\n" + data);

            try
            {
                response = Util.HttpHelper.CreatePostHttpResponse(url, datas, CyveLiaConfig.AddVipMemberTimeout, "application/x-www-form-urlencoded", null, null, null, null);
            }
            catch (WebException ex)
            {
                Logger.GetRoot().Error("无法注册/更新/注销固定用户", ex);
                ret = new WSResult(1, ex.Message);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法注册/更新/注销固定用户", ex);
                ret = new WSResult(2, "无法注册/更新/注销固定用户");
            }

            try
            {
                // ret is still null only if the request succeeded; otherwise response was never
                // assigned and reading it is skipped.
                if (ret == null)
                {
                    string jsons = Util.HttpHelper.GetResponseString(response);
                    Logger.GetRoot().Debug("返回数据：\r\n" + jsons);
                    // The server's reply is expected to deserialize into a WSResult; a read or
                    // parse failure yields code 3, distinct from the send-stage codes 1 and 2.
                    ret = ObjectFactory.JsonDeserialize<WSResult>(jsons);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法解析注册/更新/注销固定用户的结果", ex);
                ret = new WSResult(3, "无法解析注册/更新/注销固定用户的结果");
            }

            return ret;
        }
    }
}
