/*
 * Static helpers that call the WeChat third-party platform ("component") endpoints on behalf of a
 * platform app and its authorizer accounts. Every method except GetAccessTokenFromWX follows one
 * pattern. It pre-builds a result with the fixed error code 61450, posts a JSON body to a URL
 * carrying component_access_token, and logs and swallows any exception from sending. It then reads
 * the reply string. Only a non-empty reply replaces the preset result, after which local
 * timestamps and app IDs are stamped onto it. GetAccessTokenFromWX fetches the stored verify
 * ticket from WxPlatformService, exchanges it for a component token and writes the new token back
 * through the same service.
 */
using tordenia.CATone.WSProxy.CAToneWxPlatformService;
using tordenia.CATone.WSModel;
using tordenia.Util;
using tordenia.WXServices.AccessToken;
using tordenia.WXServices.WXPayV3;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace tordenia.WXServices.ThirdParty
{
    /// <summary>
    /// 提供微信第三方平台相关服务
    /// </summary>
    public class WXThirdPartyUtil
    {
        /// <summary>
        /// 获取授权方AccessToken
        /// </summary>
        /// <param name="appId">第三方平台appId</param>
        /// <param name="authorizerAppId">授权方app_id</param>
        /// <param name="authorizerRefreshToken">授权方刷新token</param>
        /// <param name="componentAccessToken">第三方平台component_access_token</param>
        /// <returns></returns>
        public static WXAuthorizerAccessToken GetWXAuthorizerAccessTokenFromWX(string appId, string authorizerAppId, string authorizerRefreshToken, string componentAccessToken)
        {
            // The preset already carries both app IDs and a creation time. If nothing comes back,
            // the caller still receives an object that names the authorizer, with ErrCode left at
            // 61450.
            var retResult = new WXAuthorizerAccessToken() { AuthorizationCodeCTime = DateTime.Now, ErrCode = 61450, AppId = appId, AuthorizerAppId = authorizerAppId };
            // Declared outside the try so that a failed POST leaves it null. Execution still
            // continues to GetResponseString after the catch, and what that returns for null
            // decides whether the preset survives.
            System.Net.HttpWebResponse httpWebResponse = null;
            try
            {
                string url = string.Format("https://api.weixin.qq.com/cgi-bin/component/api_authorizer_token?component_access_token={0}", componentAccessToken);
                var param = new
                {
                    component_appid = appId,
                    authorizer_appid = authorizerAppId,
                    authorizer_refresh_token = authorizerRefreshToken
                };
                // The anonymous type's property names are the snake_case field names of the
                // request body, so renaming them changes the wire format.
                var paramString = ObjectFactory.JsonSerializeWithoutFormat(param);
                string contentType = "application/json";
                httpWebResponse = HttpHelper.CreatePostHttpResponse(url, paramString, 10000, null, null, null, contentType, null);
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown. The caller learns of the failure only
                // through the returned ErrCode.
                Logger.GetRoot().Error(string.Format("获取第三方平台授权方{0}令牌authorizer_access_token时出现错误。", authorizerAppId), ex);
            }
            string responseJson = HttpHelper.GetResponseString(httpWebResponse);

            // Only "returned" or "no result" is logged here, not the body, unlike most other
            // methods in this class, which log the full reply.
            Logger.GetRoot().Info(string.Format("获取第三方平台授权方{0}令牌authorizer_access_token：{1}", authorizerAppId, string.IsNullOrEmpty(responseJson) ? "无返回结果" : "已返回"));

            if (!string.IsNullOrEmpty(responseJson))
            {
                // The deserialized object replaces the preset entirely. The time and both app IDs
                // are set again afterwards, so the returned object always holds this call's values
                // whatever the reply contained.
                retResult = ObjectFactory.JsonDeserialize<WXAuthorizerAccessToken>(responseJson);
                retResult.AuthorizationCodeCTime = DateTime.Now;
                retResult.AppId = appId;
                retResult.AuthorizerAppId = authorizerAppId;
            }
            return retResult;
        }

        /// <summary>
        /// 获取授权方的帐号基本信息
        /// </summary>
        /// <param name="appId">第三方平台appId</param>
        /// <param name="authorizerAppId">授权方appid</param>
        /// <param name="componentAccessToken">第三方平台access_token</param>
        /// <returns></returns>
        public static WXAuthorizerInfoResult GetWXAuthorizerInfoFromWX(string appId, string authorizerAppId, string componentAccessToken)
        {
            var retResult = new WXAuthorizerInfoResult() { ErrCode = 61450 };
            System.Net.HttpWebResponse httpWebResponse = null;
            try
            {
                string url = string.Format("https://api.weixin.qq.com/cgi-bin/component/api_get_authorizer_info?component_access_token={0}", componentAccessToken);
                var param = new
                {
                    component_appid = appId,
                    authorizer_appid = authorizerAppId
                };
                // Newtonsoft with Formatting.None writes the body as compact JSON using the
                // property names exactly as declared.
                var paramString = Newtonsoft.Json.JsonConvert.SerializeObject(param, Newtonsoft.Json.Formatting.None);
                string contentType = "application/json";
                httpWebResponse = HttpHelper.CreatePostHttpResponse(url, paramString, 10000, null, null, null, contentType, null);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("获取第三方平台[{0}]的授权方[{1}]的帐号基本信息时出现错误。", appId, authorizerAppId), ex);
            }
            string responseJson = HttpHelper.GetResponseString(httpWebResponse);

            // The full reply is written to the info log.
            Logger.GetRoot().Info(string.Format("获取第三方平台[{0}]的授权方[{1}]的帐号基本信息：{2}", appId, authorizerAppId, responseJson));

            if (!string.IsNullOrEmpty(responseJson))
            {
                retResult = ObjectFactory.JsonDeserialize<WXAuthorizerInfoResult>(responseJson);

                // AuthorizationInfo is absent in replies that carry no authorization data. The
                // guard keeps the stamping from dereferencing null, and such a reply is returned
                // as parsed.
                if (retResult.AuthorizationInfo != null)
                {
                    retResult.AuthorizationInfo.AuthorizationCodeCTime = DateTime.Now;
                    retResult.AuthorizationInfo.AppId = appId;
                }
            }
            return retResult;
        }

        /// <summary>
        /// 获取授权方的选项设置信息
        /// </summary>
        /// <param name="appId">第三方平台appId</param>
        /// <param name="authorizerAppId">授权方appid</param>
        /// <param name="componentAccessToken">第三方平台access_token</param>
        /// <param name="optionName">选项名称</param>
        /// <returns></returns>
        public static WXAuthorizerOptionInfo GetWXAuthorizerOptionInfoFromWX(string appId, string authorizerAppId, string componentAccessToken, string optionName)
        {
            // The result type differs from the other methods, but the fallback rule is the same:
            // ErrCode 61450 is kept unless a non-empty reply arrives.
            var retResult = new WXAuthorizerOptionInfo() { ErrCode = 61450 };
            System.Net.HttpWebResponse httpWebResponse = null;
            try
            {
                string url = string.Format("https://api.weixin.qq.com/cgi-bin/component/api_get_authorizer_option?component_access_token={0}", componentAccessToken);
                var param = new
                {
                    component_appid = appId,
                    authorizer_appid = authorizerAppId,
                    option_name = optionName
                };
                // option_name selects which authorizer option the endpoint reports.
                var paramString = Newtonsoft.Json.JsonConvert.SerializeObject(param, Newtonsoft.Json.Formatting.None);
                string contentType = "application/json";
                httpWebResponse = HttpHelper.CreatePostHttpResponse(url, paramString, 10000, null, null, null, contentType, null);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("获取第三方平台{0}获取授权方选项信息时出现错误。", appId), ex);
            }
            string responseJson = HttpHelper.GetResponseString(httpWebResponse);

            Logger.GetRoot().Info(string.Format("获取第三方平台{0}获取授权方选项信息：{1}", appId, responseJson));

            if (!string.IsNullOrEmpty(responseJson))
            {
                retResult = ObjectFactory.JsonDeserialize<WXAuthorizerOptionInfo>(responseJson);
            }
            return retResult;
        }

        /// <summary>
        /// 设置授权方的选项信息
        /// </summary>
        /// <param name="appId">第三方平台appId</param>
        /// <param name="authorizerAppId">授权方appid</param>
        /// <param name="componentAccessToken">第三方平台access_token</param>
        /// <param name="optionName">选项名称</param>
        /// <param name="optionValue">设置的选项值</param>
        /// <returns></returns>
        public static WXResponseBase SetWXAuthorizerOptionToWX(string appId, string authorizerAppId, string componentAccessToken, string optionName, string optionValue)
        {
            // The caller judges success only from ErrCode/ErrMsg, because the result type holds
            // nothing else.
            var retResult = new WXResponseBase() { ErrCode = 61450 };
            System.Net.HttpWebResponse httpWebResponse = null;
            try
            {
                string url = string.Format("https://api.weixin.qq.com/cgi-bin/component/api_set_authorizer_option?component_access_token={0}", componentAccessToken);
                var param = new
                {
                    component_appid = appId,
                    authorizer_appid = authorizerAppId,
                    option_name = optionName,
                    option_value = optionValue
                };
                // Both option_name and option_value are sent as strings, exactly as the caller
                // passed them.
                var paramString = Newtonsoft.Json.JsonConvert.SerializeObject(param, Newtonsoft.Json.Formatting.None);
                string contentType = "application/json";
                httpWebResponse = HttpHelper.CreatePostHttpResponse(url, paramString, 10000, null, null, null, contentType, null);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("第三方平台{0}设置授权方选项信息时出现错误。", appId), ex);
            }
            string responseJson = HttpHelper.GetResponseString(httpWebResponse);

            Logger.GetRoot().Info(string.Format("第三方平台{0}设置授权方选项信息：{1}", appId, responseJson));

            if (!string.IsNullOrEmpty(responseJson))
            {
                retResult = ObjectFactory.JsonDeserialize<WXResponseBase>(responseJson);
            }
            return retResult;
        }

        /// <summary>
        /// 拉取所有已授权的帐号信息
        /// </summary>
        /// <param name="appId">第三方平台appId</param>
        /// <param name="componentAccessToken">第三方平台accessToken</param>
        /// <param name="offset">偏移位置/起始位置</param>
        /// <param name="count">拉取数量</param>
        /// <returns></returns>
        public static WXAuthorizerBaseInfoResult GetWXAuthorizerBaseInfoListFromWX(string appId, string componentAccessToken, int offset, int count)
        {
            // offset and count go into the body unchanged, with no range check in this method.
            // Paging is left to the caller.
            var retResult = new WXAuthorizerBaseInfoResult() { ErrCode = 61450 };
            System.Net.HttpWebResponse httpWebResponse = null;
            try
            {
                string url = string.Format("https://api.weixin.qq.com/cgi-bin/component/api_get_authorizer_list?component_access_token={0}", componentAccessToken);
                var param = new
                {
                    component_appid = appId,
                    offset = offset,
                    count = count
                };
                var paramString = Newtonsoft.Json.JsonConvert.SerializeObject(param, Newtonsoft.Json.Formatting.None);
                string contentType = "application/json";
                httpWebResponse = HttpHelper.CreatePostHttpResponse(url, paramString, 10000, null, null, null, contentType, null);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("第三方平台{0}拉取所有已授权的帐号信息时出现错误。", appId), ex);
            }
            string responseJson = HttpHelper.GetResponseString(httpWebResponse);

            if (!string.IsNullOrEmpty(responseJson))
            {
                retResult = ObjectFactory.JsonDeserialize<WXAuthorizerBaseInfoResult>(responseJson);
                // Only TotalCount is logged, not the returned list. An empty reply takes the else
                // branch and logs "no result" instead.
                Logger.GetRoot().Info(string.Format("第三方平台{0}拉取所有已授权的帐号信息：count:{1}", appId, retResult.TotalCount));
            }
            else
            {
                Logger.GetRoot().Info(string.Format("第三方平台{0}拉取所有已授权的帐号信息：无返回结果", appId));
            }
            return retResult;
        }

        /// <summary>
        /// 使用微信接口获取授权信息
        /// </summary>
        /// <param name="appId"></param>
        /// <param name="authorizationCode"></param>
        /// <param name="componentAccessToken"></param>
        /// <returns></returns>
        public static WXAuthorizationInfoResult GetWXAuthorizationInfoFromWX(string appId, string authorizationCode, string componentAccessToken)
        {
            // CTime is preset so that even the fallback object records when the query was
            // attempted.
            var retResult = new WXAuthorizationInfoResult() { ErrCode = 61450, CTime = DateTime.Now };
            System.Net.HttpWebResponse httpWebResponse = null;
            try
            {
                string url = string.Format("https://api.weixin.qq.com/cgi-bin/component/api_query_auth?component_access_token={0}", componentAccessToken);
                var param = new
                {
                    component_appid = appId,
                    authorization_code = authorizationCode
                };
                // authorization_code is the code the caller obtained from the authorization step,
                // sent together with the platform's own app ID.
                var paramString = ObjectFactory.JsonSerializeWithoutFormat(param);
                string contentType = "application/json";
                httpWebResponse = HttpHelper.CreatePostHttpResponse(url, paramString, 10000, null, null, null, contentType, null);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("获取第三方平台{0}授权信息AuthorizationInfo时出现错误。", appId), ex);
            }
            string responseJson = HttpHelper.GetResponseString(httpWebResponse);

            Logger.GetRoot().Info(string.Format("获取第三方平台{0}授权信息AuthorizationInfo：{1}", appId, string.IsNullOrEmpty(responseJson) ? "无返回结果" : "已返回"));

            if (!string.IsNullOrEmpty(responseJson))
            {
                // CTime is reset after parsing, so it reflects when the reply was processed rather
                // than anything in the reply body.
                retResult = ObjectFactory.JsonDeserialize<WXAuthorizationInfoResult>(responseJson);
                retResult.CTime = DateTime.Now;

                // The nested AuthorizationInfo is stamped with the platform appId, not the
                // authorizer's, matching GetWXAuthorizerInfoFromWX.
                if (retResult.AuthorizationInfo != null)
                {
                    retResult.AuthorizationInfo.AuthorizationCodeCTime = DateTime.Now;
                    retResult.AuthorizationInfo.AppId = appId;
                }
            }
            return retResult;
        }

        /// <summary>
        /// 对第三方平台的所有 API 调用（包括第三方代公众号调用）次数进行清零
        /// </summary>
        /// <param name="appId"></param>
        /// <param name="componentAccessToken"></param>
        /// <returns></returns>
        public static WXResponseBase ComponentClearQuotaFromWX(string appId, string componentAccessToken)
        {
            var retResult = new WXResponseBase() { ErrCode = 61450 };
            System.Net.HttpWebResponse httpWebResponse = null;
            try
            {
                string url = string.Format("https://api.weixin.qq.com/cgi-bin/component/clear_quota?component_access_token={0}", componentAccessToken);
                var param = new
                {
                    component_appid = appId
                };
                // The only body field is the platform app ID. The token in the query string
                // identifies the caller.
                var paramString = ObjectFactory.JsonSerializeWithoutFormat(param);
                string contentType = "application/json";
                httpWebResponse = HttpHelper.CreatePostHttpResponse(url, paramString, 10000, null, null, null, contentType, null);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("第三方平台{0}对其所有 API 调用次数清零时出现错误。", appId), ex);
            }
            string responseJson = HttpHelper.GetResponseString(httpWebResponse);

            Logger.GetRoot().Info(string.Format("第三方平台{0}对其所有 API 调用次数清零result：{1}", appId, responseJson));

            if (!string.IsNullOrEmpty(responseJson))
            {
                retResult = ObjectFactory.JsonDeserialize<WXAuthorizerAccessToken>(responseJson);
            }
            return retResult;
        }

        /// <summary>
        /// 获取第三方平台预授权码(pre_auth_code)
        /// </summary>
        /// <param name="appId"></param>
        /// <param name="componentAccessToken"></param>
        /// <returns></returns>
        public static WXComponentPreAuthCode GetPreAuthCodeFromWX(string appId, string componentAccessToken)
        {
            var retResult = new WXComponentPreAuthCode() { CTime = DateTime.Now, ErrCode = 61450 };
            System.Net.HttpWebResponse httpWebResponse = null;
            try
            {
                string url = string.Format("https://api.weixin.qq.com/cgi-bin/component/api_create_preauthcode?component_access_token={0}", componentAccessToken);
                var param = new
                {
                    component_appid = appId
                };
                var paramString = Newtonsoft.Json.JsonConvert.SerializeObject(param, Newtonsoft.Json.Formatting.None);
                string contentType = "application/json";
                httpWebResponse = HttpHelper.CreatePostHttpResponse(url, paramString, 10000, null, null, null, contentType, null);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("获取第三方平台{0}预授权码preAuthCode时出现错误。", appId), ex);
            }
            string responseJson = HttpHelper.GetResponseString(httpWebResponse);

            Logger.GetRoot().Info(string.Format("获取第三方平台{0}预授权码preAuthCode：{1}", appId, responseJson));

            if (!string.IsNullOrEmpty(responseJson))
            {
                retResult = ObjectFactory.JsonDeserialize<WXComponentPreAuthCode>(responseJson);
                retResult.CTime = DateTime.Now;
            }
            return retResult;
        }

        /// <summary>
        /// 获取第三方平台的Access token
        /// </summary>
        /// <returns></returns>
        public static WXAccessToken GetAccessTokenFromWX()
        {
            // No method argument is taken. The app ID and secret come from WXPayUtil's static
            // ComponentAppId and ComponentAppSecret.
            var webApiUrl = "";
            System.Net.HttpWebResponse httpWebResponse = null;

            // Every failure branch below mutates this instance and returns it with ErrCode 61450
            // and a branch-specific ErrMsg. The caller can therefore tell a missing ticket, an
            // empty reply, a parse failure and an exception apart.
            var result = new WXAccessToken();
            // The same service proxy supplies the stored verify ticket and receives the new token,
            // so both halves of the exchange go through one store.
            var ws = ObjectFactory.GetWebService<WxPlatformService>();
            var appId = WXPayUtil.ComponentAppId;
            try
            {
                webApiUrl = "https://api.weixin.qq.com/cgi-bin/component/api_component_token";

                ResResult verifyTicketResult = ws.GetVerifyTicket(appId);
                // The explicit cast throws if Data holds some other type. That exception is caught
                // below and becomes ErrCode 61450 with the exception message.
                var verifyTicket = (WXComponentVerifyTicketModel)verifyTicketResult.Data;
                // A non-null ticket alone is not enough; the service must also report ErrCode 0.
                if (verifyTicket != null && verifyTicketResult.ErrCode == 0)
                {
                    var obj = new
                    {
                        component_appid = appId,
                        component_appsecret = WXPayUtil.ComponentAppSecret,
                        component_verify_ticket = verifyTicket.ComponentVerifyTicket,
                    };
                    string paramString = Newtonsoft.Json.JsonConvert.SerializeObject(obj);
                    // Only the URL is logged. The body, which holds the app secret and the ticket,
                    // is never written to the log.
                    Logger.GetRoot().Info(string.Format("第三方平台{0}从微信获取令牌access token.url={1}", appId, webApiUrl));
                    string contentType = "application/json";
                    httpWebResponse = HttpHelper.CreatePostHttpResponse(webApiUrl, paramString, 10000, null, null, null, contentType, null);


                    string responseJson = HttpHelper.GetResponseString(httpWebResponse);
                    if (!string.IsNullOrEmpty(responseJson))
                    {
                        var componentAccessToken = ObjectFactory.JsonDeserialize<WXComponentAccessToken>(responseJson);
                        // A reply that parses but carries a non-zero ErrCode takes the same "parse
                        // error" branch as a null result.
                        if (componentAccessToken != null && componentAccessToken.ErrCode == 0)
                        {
                            result = new WXAccessToken();
                            result.ErrCode = componentAccessToken.ErrCode;
                            result.ErrMsg = componentAccessToken.ErrMsg;
                            result.ExpiresIn = componentAccessToken.ExpiresIn;
                            result.Token = componentAccessToken.ComponentAccessToken;
                            // CTime is local time at receipt. Combined with ExpiresIn, it lets a
                            // reader work out when the token lapses.
                            result.CTime = DateTime.Now;

                            // Persisting the token, its time and its lifetime lets other users of
                            // the service read the same token. The service call's return value is
                            // not checked.
                            ws.UpdateAccessToken(new WXComponentAccessTokenModel()
                            {
                                AppId = appId,
                                AccessTokenTime = result.CTime,
                                ComponentAccessToken = componentAccessToken.ComponentAccessToken,
                                ExpiresIn = componentAccessToken.ExpiresIn
                            });
                        }
                        else
                        {
                            result.ErrCode = 61450;
                            result.ErrMsg = "解析数据错误";
                            Logger.GetRoot().Error(string.Format("获取第三方平台{0}的access token解析数据错误", appId));
                        }
                    }
                    else
                    {
                        result.ErrCode = 61450;
                        result.ErrMsg = "Response为空字符串";
                        Logger.GetRoot().Info(string.Format("第三方平台{0}的access token：{1}", appId, result.ErrMsg));
                    }
                }
                else
                {
                    result.ErrCode = 61450;
                    result.ErrMsg = "VerifyTicket无值";
                    var strLog = string.Format(string.Format("获取第三方平台{0}的access token：{1},appid={2}", appId, result.ErrMsg, WXPayUtil.ComponentAppId));
                    Logger.GetRoot().Info(strLog);
                }
            }
            catch (Exception ex)
            {
                result.ErrCode = 61450;
                result.ErrMsg = ex.Message;
                Logger.GetRoot().Error(string.Format("获取第三方平台{0}的access token时出现错误。", appId), ex);
                // This return is equivalent to the one after the block; either way the populated
                // result is returned.
                return result;
            }
            return result;
        }
    }

    /// <summary>
    /// 设备授权包括基础授权
    /// </summary>
    [Serializable]
    [DataContract]
    public class WXAuthorizationInfo : WXAuthorizerAccessToken
    {
        /// <summary>
        /// 权限集列表
        /// </summary>
        [DataMember(Name = "func_info", IsRequired = false)]
        public List<WXFunctionScopeInfo> FuncInfo { get; set; }
    }
}
