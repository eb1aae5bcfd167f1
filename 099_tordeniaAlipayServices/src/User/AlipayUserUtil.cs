/*
 * Resolves the Alipay user behind the current web request and maps them to a CA One user, creating
 * one when none exists. GetUserInfo calls GetAlipayUserInfo, which calls the parameterless
 * GetAlipayUserAccessToken; that in turn falls back to exchanging the request's auth_code through
 * the Alipay gateway. Results are cached in session under "AlipayUserAccessToken" and
 * "AlipayUserInfo", so later calls in the same session skip the remote calls. Every method depends
 * on HttpContext.Current and its Session being available.
 */
using System.Web;
using Aop.Api;
using Aop.Api.Response;
using Aop.Api.Request;
using tordenia.CATone.WSModel;
using tordenia.CATone.WSProxy;
using tordenia.Util;

namespace tordenia.AlipayServices.User
{
    public class AlipayUserUtil
    {
        /// <summary>
        /// 支付宝用户10位唯一标识的默认密码（支付宝用户ID，主要是构建CA One种子用户所用）
        /// </summary>
        public static string DefaultPassword
        {
            get
            {
                // When the config key is empty, each read of this property produces a fresh random
                // six-digit value, so two reads can return different passwords.
                string defPsw = Config.Get("user.password.default");
                if (string.IsNullOrEmpty(defPsw))
                {
                    defPsw = tordenia.os.Util.SecurityUtil.RandomSixDigits();
                }
                return defPsw;
            }
        }
        /// <summary>
        /// 访问令牌是否已关闭
        /// </summary>
        static bool AccessTokenClosed
        {
            get
            {
                // Only the exact string "true" closes the token; any other non-empty value, or a
                // missing key, leaves it open.
                if (!string.IsNullOrEmpty(Config.Get("alipay.fuwu.accesstaken.close")))
                {
                    return Config.Get("alipay.fuwu.accesstaken.close") == "true";
                }

                return false;
            }
        }
        /// <summary>
        /// 获取当前支付宝用户的网页授权access_token
        /// </summary>
        /// <returns></returns>
        public static AlipaySystemOauthTokenResponse GetAlipayUserAccessToken(string appID, string merchantPrivateKey)
        {
            //Access Token记录
            AlipaySystemOauthTokenResponse authTokenResponse = null;

            try
            {
                //获取网页授权码
                var authCode = HttpContext.Current.Request.QueryString["auth_code"];
                // Without an auth_code in the query string there is nothing to exchange, so the
                // caller gets null and nothing is cached.
                if (string.IsNullOrEmpty(authCode))
                {
                    return null;
                }

                Logger.GetRoot().Info("已收到网页授权码auth_code");

                // The trailing true and the gateway address are passed unchanged to
                // DefaultAopClient; the key is this caller's parameter, not necessarily
                // AlipayConfig's.
                IAopClient aopClient = new DefaultAopClient(AlipayConfig.ServerUrl, appID,
                   merchantPrivateKey, true);

                //构造请求数据
                AlipaySystemOauthTokenRequest request = new AlipaySystemOauthTokenRequest();
                request.Code = authCode;
                // The authorization_code grant exchanges the one-time code for a token, so the
                // refresh token is sent empty.
                request.GrantType = "authorization_code";
                request.RefreshToken = "";
                authTokenResponse = aopClient.Execute(request);

                Logger.GetRoot().Info("获取当前支付宝用户的网页授权access_token：" + authTokenResponse.Code);

                //将Access Token存入Session
                if (!string.IsNullOrEmpty(authTokenResponse.AccessToken))
                {
                    // The whole response is cached, not just the token string, so later readers
                    // can also use fields such as AliOpenId.
                    HttpContext.Current.Session["AlipayUserAccessToken"] = authTokenResponse;
                }
                else
                {
                    Logger.GetRoot().Error(string.Format("{2}-获取当前支付宝用户的网页授权access_token失败：{0}, {1}",
                        authTokenResponse.Code, authTokenResponse.Msg, HttpHelper.GetIpAddress()));
                    // A response without an AccessToken is treated as failure and not cached, so
                    // the next call will try the exchange again.
                    authTokenResponse = null;
                }
            }
            catch (System.Exception ex)
            {
                Logger.GetRoot().Error("获取当前支付宝用户的网页授权access_token时出现错误。", ex);
            }

            // If an exception occurs after Execute returns, the response already received is
            // returned; if it occurs earlier, the result is null.
            return authTokenResponse;
        }
        /// <summary>
        /// 获取当前支付宝用户的网页授权access_token
        /// </summary>
        /// <returns></returns>
        public static AlipaySystemOauthTokenResponse GetAlipayUserAccessToken()
        {

            // When the token is switched off by config, the session cache is also skipped, so
            // callers always see null.
            if (AccessTokenClosed)
            {
                return null;
            }

            AlipaySystemOauthTokenResponse userAccessToken = null;
            if (HttpContext.Current.Session["AlipayUserAccessToken"] != null)
            {
                userAccessToken = HttpContext.Current.Session["AlipayUserAccessToken"] as AlipaySystemOauthTokenResponse;
            }
            else
            {
                // Only reached when the session has no token; this reads auth_code from the
                // current request.
                userAccessToken = GetAlipayUserAccessToken(AlipayConfig.AppID, AlipayConfig.MerchantPrivateKey);
            }

            return userAccessToken;
        }
        /// <summary>
        /// 获取当前支付宝登录用户的信息
        /// Session["AlipayUserAccessToken"]:已获取到的access_token
        /// Session["AlipayUserInfo"]:已缓存的支付宝用户信息
        /// </summary>
        /// <returns></returns>
        public static AlipayUserInfo GetAlipayUserInfo()
        {
            AlipayUserInfo userInfo = null;
            // A session entry of another type yields null through the as-cast and is replaced by a
            // new empty AlipayUserInfo below.
            if (HttpContext.Current.Session["AlipayUserInfo"] != null)
            {
                userInfo = HttpContext.Current.Session["AlipayUserInfo"] as AlipayUserInfo;
            }

            if (userInfo == null)
            {
                userInfo = new AlipayUserInfo();
            }

            //如果AccessToken为null，则获取access_token
            if (userInfo.AccessToken == null)
            {
                // Retried on every call while the token stays null, for example when the earlier
                // exchange failed.
                userInfo.AccessToken = GetAlipayUserAccessToken();
            }

            //获取当前支付宝用户基本信息
            //如果AlipaySystemOauthTokenResponse不为null
            if (userInfo.AccessToken != null)
            {
                //如果UserBaseInfo为null
                if (userInfo.UserBaseInfo == null)
                {
                    try
                    {
                        // The share call is made only once per session: after success,
                        // UserBaseInfo is kept in the cached object.
                        IAopClient aClient = new DefaultAopClient(AlipayConfig.ServerUrl, AlipayConfig.AppID,
                             AlipayConfig.MerchantPrivateKey, true);

                        AlipayUserUserinfoShareRequest request = new AlipayUserUserinfoShareRequest();
                        request.AuthToken = userInfo.AccessToken.AccessToken;
                        AlipayUserUserinfoShareResponse response = aClient.Execute<AlipayUserUserinfoShareResponse>(request);

                        // The response is stored even if its Code signals an error;
                        // NewAnonymousUser later checks Code before using its fields.
                        userInfo.UserBaseInfo = response;

                        Logger.GetRoot().Info("获取当前支付宝用户基本信息：\r\n" + response.Body);

                    }
                    catch (System.Exception ex)
                    {
                        Logger.GetRoot().Error("获取支付宝用户【openid=" + userInfo.UserID
                            + "】基本信息时出现错误", ex);
                    }
                }
            }

            // The object is written back even when the token is still null, so an empty info
            // object stays cached for the session.
            HttpContext.Current.Session["AlipayUserInfo"] = userInfo;

            return userInfo;
        }
        public static UserModel GetUserInfo()
        {
            UserModel user = null;

            AlipayUserInfo alipayUserInfo = null;
            CAToneUserWebService proxy = null;
            ResResult res = null;
            try
            {
                //获取支付宝用户信息
                alipayUserInfo = GetAlipayUserInfo();

                //支付宝用户信息为空，则认为是支付宝服务访问者
                if (alipayUserInfo.AccessToken == null)
                {
                    // A visitor with no token gets null rather than an anonymous user.
                    return null;
                }
                else
                {
                    //根据支付宝用户ID获取CA One的用户信息
                    proxy = ObjectFactory.GetWebService<CAToneUserWebService>();
                    res = proxy.GetUserByAliUserId(alipayUserInfo.UserID);
                }
            }
            catch (System.Exception ex)
            { 
                Logger.GetRoot().Error("无法获取当前用户信息。", ex);
                return null;
            }

            try
            {
                // There are three outcomes: an error code logs and returns null; existing Data is
                // returned as the user; otherwise a new user is registered.
                if (res != null && res.ErrCode != 0)
                {
                    Logger.GetRoot().Error("无法获取当前用户信息：" + res.ErrMsg);
                }
                else if (res != null && res.Data != null)
                {
                    user = res.Data as UserModel;
                }
                else
                {
                    // A new user is built from the token's AliOpenId and the profile data, then
                    // registered through AddUser.
                    user = NewAnonymousUser(alipayUserInfo.AccessToken, alipayUserInfo.UserBaseInfo);

                    // The remote avatar URL is kept here because HeadPic is overwritten with the
                    // local file name before AddUser.
                    string remoteHeadPicUrl = user.HeadPic;
                    if (!string.IsNullOrEmpty(remoteHeadPicUrl))
                    {
                        //本地头像名为 用户ID.png
                        user.HeadPic = user.UserID + ".png";
                    }

                    res = proxy.AddUser(user);
                    if (res.ErrCode != 0)
                    {
                        Logger.GetRoot().Error("添加支付宝用户信息时出现错误：" + res.ErrMsg);
                    }
                    else if (res.Data != null)
                    {
                        user = res.Data as UserModel;

                        //下载图片
                        if (!string.IsNullOrEmpty(remoteHeadPicUrl))
                        {
                            // The avatar is saved under the HeadPic of the user that AddUser
                            // returned, and only after AddUser succeeds.
                            FileUtil.CreateHeadPicByUrl(user.HeadPic, remoteHeadPicUrl);
                        }
                    }
                }

            }
            catch (System.Exception ex)
            {
                // A failure in this block is only logged; user holds whatever value it had
                // reached, which may be the unsaved anonymous user.
                Logger.GetRoot().Error("添加支付宝用户信息时出现错误。", ex);
            }


            return user;
        }
        /// <summary>
        /// Both arguments are optional; with neither, the result is a bare guest named "游客" with
        /// the default password.
        /// </summary>
        public static UserModel NewAnonymousUser(AlipaySystemOauthTokenResponse userAccessToken = null, AlipayUserUserinfoShareResponse userBaseInfo = null)
        {
            UserModel user = new UserModel();
            user.UserName = "游客";
            user.UserType = UserType.Anonymous;
            user.Mobile = string.Empty;
            user.Email = string.Empty;
            user.Psw = DefaultPassword;
            user.Status = 1;
            user.CreateDate = System.DateTime.Now;
            user.UpdateDate = System.DateTime.Now;

            if (userAccessToken != null)
            {
                user.AliUserID = userAccessToken.AliOpenId;
            }
            // Success.ToString("D") gives the enum's numeric value as a string, which is compared
            // with the response Code; profile fields are copied only when they match.
            if (userBaseInfo != null && userBaseInfo.Code == AlipayGlobalCode.Success.ToString("D"))
            {
                if (!string.IsNullOrEmpty(userBaseInfo.NickName))
                {
                    user.UserName = StringUtil.SubString(userBaseInfo.NickName, 20);
                }
                // Only "F" maps to 2; any other value, including null, maps to 1.
                user.Gender = userBaseInfo.Gender == "F" ? 2 : 1;
                // Province and City are joined with no separator and passed to
                // StringUtil.SubString with a limit of 60.
                user.HomeAddr = StringUtil.SubString(userBaseInfo.Province + userBaseInfo.City, 60);
                
                //头像链接
                if (!string.IsNullOrEmpty(userBaseInfo.Avatar))
                {
                    user.HeadPic = userBaseInfo.Avatar;
                }
            }

            return user;
            
        }
    }
}
