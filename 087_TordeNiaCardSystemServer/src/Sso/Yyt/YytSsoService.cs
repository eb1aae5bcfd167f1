/*
 * Implements single sign-on against an HTTP platform by exchanging a code for tokens. GetLoginUrl
 * builds the page address the user is sent to. Login takes the code the platform supplies and
 * trades it for tokens through GetAccessToken. It then fetches the user profile with GetUserInfo
 * and returns it with the token attached. Logout later posts that access token back to end the
 * session. GetAccessToken reports failures inside its result object, while GetUserInfo and Login
 * throw CAException.
 */
using System;
using System.Net;
using Newtonsoft.Json.Linq;
using TordeNia.Common;
using TordeNia.Common.Log;

namespace TordeNia.CardSystem.Server.Sso.Yyt
{
    /// <summary>
    /// 单点登录平台的单点登录服务
    /// </summary>
    public class YytSsoService : ISsoService
    {
        /// <summary>
        /// UDP服务器监听端口
        /// </summary>
        public const int UDP_SERVER_PORT = 60000;

        /// <summary>
        /// 获取登录地址
        /// </summary>
        /// <param name="ssoSettings">单点登录的配置信息</param>
        /// <param name="redirectUrl">重定向地址</param>
        /// <returns>登录地址</returns>
        public virtual string GetLoginUrl(SsoSettings ssoSettings, string redirectUrl)
        {
            // The route sits after "#", so the query appended next is part of the URL fragment.
            // Only redirectUrl is URL-encoded; AppID is inserted as stored.
            string loginUrl = HttpHelper.CombinePath(ssoSettings.Address, "/yyt/#/ssoAuthPage");

            return string.Format("{0}?appId={1}&redirect={2}", loginUrl, ssoSettings.AppID, HttpHelper.UrlEncode(redirectUrl));
        }

        /// <summary>
        /// 登录
        /// </summary>
        /// <param name="ssoSettings">单点登录设置</param>
        /// <param name="ssoAutoInfo">通过单点登录平台自动验证所需要的信息</param>
        /// <returns>单点登录的用户信息</returns>
        public virtual SsoUserInfo Login(SsoSettings ssoSettings, SsoAutoInfo ssoAutoInfo)
        {
            // GetAccessToken does not throw on network or parse errors. It returns an object with
            // Success false and the reason in Message, and that message becomes the text of the
            // CAException with code 1001 here.
            var accessToken = GetAccessToken(ssoSettings, ssoAutoInfo.Code);

            if (accessToken == null || !accessToken.Success)
            {
                throw new CAException(1001, accessToken.Message);
            }

            return GetUserInfo(ssoSettings, accessToken);
        }

        /// <summary>
        /// 登出
        /// </summary>
        /// <param name="ssoSettings">单点登录设置</param>
        /// <param name="ssoUserInfo">单点登录的用户信息</param>
        /// <returns>true-成功；false-失败</returns>
        public virtual bool Logout(SsoSettings ssoSettings, SsoUserInfo ssoUserInfo)
        {
            HttpWebResponse response = null;
            bool success = true;
            string apiUrl = HttpHelper.CombinePath(ssoSettings.Address, "/api/cs/sso/logout.do");
            // The request body needs ssoUserInfo.Token to be set, as Login leaves it.
            string postJsonData = "{ \"accessToken\":\"" + ssoUserInfo.Token.AccessToken + "\"}";

            Logger.Info(string.Format("正在单点登出:{0}, user={1} ...", apiUrl, ssoUserInfo.LoginName));

            try
            {
                // A missing response is raised as a CAException so that it takes the same path as
                // a transport error: it is logged, and the method returns false.
                response = HttpHelper.CreatePostHttpResponseJson(apiUrl, postJsonData, 10000);

                if (response == null)
                {
                    throw new CAException(1, "单点登出时，无应答");
                }
            }
            catch (CAException ex)
            {
                Logger.Error(ex.Message);
                success = false;
            }
            catch (Exception ex)
            {
                Logger.Error("单点登出时出现错误", ex);
                success = false;
            }
            
            // The method returns here so that a null response is never passed to
            // GetResponseString.
            if (!success)
            {
                return false;
            }

            try
            {
                string responseText = HttpHelper.GetResponseString(response);
                Logger.Info(string.Format("单点登出的结果：{0}", responseText));

                var jsonResult = JObject.Parse(responseText);
                
                //状态码（true-操作成功;false-操作失败）
                success = jsonResult["success"].ToString().ToLower() == "true";
            }
            catch (Exception ex)
            {
                Logger.Error("无法解析单点登出的结果", ex);
                success = false;
            }

            return success;
        }

        /// <summary>
        /// 获取单点登录的认证令牌
        /// </summary>
        /// <param name="ssoSettings">单点登录的平台设置</param>
        /// <param name="code">认证码(由单点登录平台返回的数据)</param>
        /// <returns>认证令牌Json</returns>
        private SsoAccessToken GetAccessToken(SsoSettings ssoSettings, string code)
        {
            HttpWebResponse response = null;
            var ssoAccessToken = new SsoAccessToken();
            string apiUrl = HttpHelper.CombinePath(ssoSettings.Address, "/api/oauth2/accessToken");

            // The log call comes before the query is added, so the log shows only the endpoint
            // path, not the appId or the encrypted code.
            Logger.Info(string.Format("正在通过code获取accessToken:{0} ...", apiUrl));

            // The code is AES-encrypted with AppSecret through YytUtil before it is sent.
            apiUrl = string.Format("{0}?appId={1}&code={2}", apiUrl, ssoSettings.AppID, YytUtil.AesEncrypt(ssoSettings.AppSecret, code));

            try
            {
                response = HttpHelper.CreateGetHttpResponse(apiUrl, 10000);

                if (response == null)
                {
                    throw new CAException(1, "通过code获取accessToken时，无应答");
                }
            }
            catch (CAException ex)
            {
                // Failures here leave response null, so the parsing step below is skipped and the
                // result returns with Success false and this Code and Message.
                Logger.Error(ex.Message);
                ssoAccessToken.Code = ex.Code.ToString();
                ssoAccessToken.Message = ex.Message;
            }
            catch (Exception ex)
            {
                Logger.Error("通过code获取accessToken时出现错误", ex);
                ssoAccessToken.Code = "1";
                ssoAccessToken.Message = ex.Message;
            }
            
            try
            {
                if (response != null)
                {
                    string responseText = HttpHelper.GetResponseString(response);
                    Logger.Info("已收到通过code获取accessToken的结果");

                    var jsonResult = JObject.Parse(responseText);

                    // Each field is copied only if present. Success stays false unless the reply
                    // has "success" equal to true, compared without regard to letter case.
                    if (jsonResult["errorCode"] != null)
                    {
                        ssoAccessToken.Code = jsonResult["errorCode"].ToString();
                    }
                    if (jsonResult["msg"] != null)
                    {
                        ssoAccessToken.Message = jsonResult["msg"].ToString();
                    }
                    if (jsonResult["success"] != null)
                    {
                        //状态码（true-操作成功;false-操作失败）
                        ssoAccessToken.Success = jsonResult["success"].ToString().ToLower() == "true";
                    }

                    // Token is filled only on success. data and its four fields are required, and
                    // expireIn must parse as a long; otherwise the catch below resets Success.
                    if (ssoAccessToken.Success)
                    {
                        var data = jsonResult["data"];
                        ssoAccessToken.Token = new SsoAccessTokenData();
                        ssoAccessToken.Token.AccessToken = data["accessToken"].ToString();
                        ssoAccessToken.Token.RefreshToken = data["refreshToken"].ToString();
                        ssoAccessToken.Token.ExpireIn = long.Parse(data["expireIn"].ToString());
                        ssoAccessToken.Token.Scope = data["scope"].ToString();
                    }

                }
            }
            catch (Exception ex)
            {
                // Any parse failure forces Success to false, so Login throws rather than using a
                // half-filled Token.
                Logger.Error("无法解析通过code获取accessToken的结果", ex);
                ssoAccessToken.Code = "1";
                ssoAccessToken.Message = ex.Message;
                ssoAccessToken.Success = false;
            }

            // An object is always returned, never null; failures are carried in Code, Message and
            // Success.
            return ssoAccessToken;
        }

        /// <summary>
        /// 获取用户信息
        /// </summary>
        /// <param name="ssoSettings">单点登录的平台设置</param>
        /// <param name="token">单点登录token</param>
        /// <returns>用户信息Json</returns>
        private SsoUserInfo GetUserInfo(SsoSettings ssoSettings, SsoAccessToken token)
        {
            HttpWebResponse response = null;
            var ssoUserInfo = new SsoUserInfo();
            string apiUrl = HttpHelper.CombinePath(ssoSettings.Address, "/api/oauth2/userInfo");

            Logger.Info(string.Format("正在通过accessToken获取用户信息:{0} ...", apiUrl));

            // This reads token.Token, which is set only on success, and success is the only case
            // in which Login calls this method.
            apiUrl = string.Format("{0}?accessToken={1}", apiUrl, token.Token.AccessToken);

            try
            {
                // Transport errors are logged with their detail but rethrown as a generic
                // CAException with code 1, so callers see one fixed message.
                response = HttpHelper.CreateGetHttpResponse(apiUrl, 10000);
            }
            catch (Exception ex)
            {
                Logger.Error("通过accessToken获取用户信息时出现错误", ex);
                throw new CAException(1, "通过accessToken获取用户信息时出现错误");
            }

            if (response == null)
            {
                throw new CAException(1, "通过accessToken获取用户信息时，无应答");
            }

            try
            {
                if (response != null)
                {
                    string responseText = HttpHelper.GetResponseString(response);
                    Logger.Info(string.Format("通过accessToken获取用户信息的结果：{0}", responseText));

                    var jsonResult = JObject.Parse(responseText);

                    // A reply without success true becomes a CAException carrying the platform's
                    // "msg". If "msg" is also absent, the general catch below reports a parse
                    // failure instead.
                    if (jsonResult["success"] == null || jsonResult["success"].ToString().ToLower() != "true")
                    {
                        throw new CAException(1, jsonResult["msg"].ToString());
                    }

                    var data = jsonResult["data"];
                    // openid, user.id, loginname and name are required; a missing one throws and
                    // is reported as a parse failure.
                    ssoUserInfo.OpenID = data["openid"].ToString();

                    var user = data["user"];
                    ssoUserInfo.UserID = user["id"].ToString();
                    ssoUserInfo.LoginName = user["loginname"].ToString();
                    ssoUserInfo.UserName = user["name"].ToString();
                   
                    // nickname and cellphone are optional and stay null when absent.
                    if (user["nickname"] != null)
                    {
                        ssoUserInfo.NickName = user["nickname"].ToString();
                    }
                    
                    if (user["cellphone"] != null)
                    {
                        ssoUserInfo.Phone = user["cellphone"].ToString();
                    }

                    // Attaching the token lets Logout later send its AccessToken.
                    ssoUserInfo.Token = token.Token;
                }
            }
            catch (CAException ex)
            {
                // The platform-error CAException is rethrown as it is, so the generic parse
                // message does not replace it.
                throw ex;
            }
            catch (Exception ex)
            {
                Logger.Error("无法解析通过accessToken获取用户信息的结果", ex);
                throw new CAException(1, "无法解析通过accessToken获取用户信息的结果");
            }

            return ssoUserInfo;
        }
    }
}
