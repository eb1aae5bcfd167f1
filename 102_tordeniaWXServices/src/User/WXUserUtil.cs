/*
 * Works out which WeChat user is behind the current web request and maps them to a stored user
 * record, caching each stage in the ASP.NET session. GetUserInfo calls GetWXUserInfo, which calls
 * the parameterless GetWXUserAccessToken. That method takes one of several paths: a debug stub,
 * the third-party platform, a relay channel when the token server type is "2", or a direct
 * exchange of the OAuth code. A token already under the session key "WXUserAccessToken" is reused
 * before any of them runs. The combined token and profile object is kept under "WXUserInfo", which
 * the license-plate and card helpers read and write back, and unmatched users become guest records
 * through NewAnonymousUser; mini program logins take a parallel route through code2Session.
 */
using tordenia.CATone.WSModel;
using tordenia.CATone.WSProxy;
using tordenia.Util;
using tordenia.WXServices.AccessToken;
using tordenia.WXServices.ThirdParty;
using System;
using System.Net;
using System.Web;

namespace tordenia.WXServices.User
{
    /// <summary>
    /// 微信用户帮助类
    /// </summary>
    public class WXUserUtil
    {
        /// <summary>
        /// 默认用户密码
        /// </summary>
        public static string DefaultPassword
        {
            // Read from config on every access; a missing or empty value falls back to six
            // random digits.
            get
            {
                string password = Config.Get("user.password.default");
                if (string.IsNullOrEmpty(password))
                {
                    password = tordenia.os.Util.SecurityUtil.RandomSixDigits();
                }

                return password;
            }
        }

        /// <summary>
        /// 是否关闭获取AccessToken
        /// </summary>
        public static bool AccessTokenClosed
        {
            get
            {
                // A missing or empty setting means false; otherwise only the exact, case-sensitive
                // text "true" switches it on, so values such as "True" or "1" also read as false.
                if (string.IsNullOrEmpty(Config.Get("wx.mp.accesstaken.close"))) return false;
                return Config.Get("wx.mp.accesstaken.close") == "true";
            }
        }

        /// <summary>
        /// 获取当前微信用户的网页授权
        /// </summary>
        /// <param name="appID">微信公众号appID</param>
        /// <param name="appSecret">微信公众号appSecrete</param>        
        /// <returns>微信用户网页授权</returns>
        public static WXUserAccessToken GetWXUserAccessToken(string appID, string appSecret)
        {
            string url = "";
            // The code is read from the current request's query string, so this only works on the
            // request WeChat redirected back with a code; if the parameter is absent,
            // string.Format inserts an empty value and the request is still sent.
            url = string.Format(@"https://api.weixin.qq.com/sns/oauth2/access_token?appid={0}&secret={1}&code={2}&grant_type=authorization_code", appID, appSecret, HttpContext.Current.Request.QueryString["code"]);

            HttpWebResponse myResp = null;
            try
            {
                // Failures thrown while sending the request are logged and become a null return
                // instead of reaching the caller.
                myResp = HttpHelper.CreateGetHttpResponse(url, 5000, null, null);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("获取当前微信用户的网页授权access_token时出现错误。", ex);
                return null;
            }

            string result = HttpHelper.GetResponseString(myResp);
            Logger.GetRoot().Debug("已获取当前微信用户的网页授权access_token应答");

            // Three outcomes follow: a reply with ErrCode 0 is cached in the session so later
            // calls skip the network; a WeChat error reply is logged with the client IP and turned
            // into null; a null parse result is logged and returned as null. Callers therefore
            // receive either a token with ErrCode 0 or null.
            WXUserAccessToken accessToken = ObjectFactory.JsonDeserialize<WXUserAccessToken>(result);
            if (accessToken != null && accessToken.ErrCode == 0)
            {
                HttpContext.Current.Session["WXUserAccessToken"] = accessToken;
            }
            else if (accessToken != null)
            {
                Logger.GetRoot().Error(string.Format("{2}-获取网页授权access_token失败：{0},{1}", accessToken.ErrCode, accessToken.ErrMsg, HttpHelper.GetIpAddress()));
                accessToken = null;
            }
            else
            {
                Logger.GetRoot().Error("获取的网页授权access_token格式错误，系统无法识别。");
            }

            return accessToken;
        }

        /// <summary>
        /// 第三方平台获取微信用户的网页授权
        /// </summary>
        /// <returns>微信用户网页授权</returns>
        public static WXUserAccessToken GetThirdPartyWXUserAccessToken()
        {
            string url = "";
            // The parameterless GetWXUserAccessToken stores this session entry before calling
            // here. If it is absent, the method returns an object carrying ErrCode 61450 and no
            // OpenID, unlike the null returned on the other failures.
            WXThirdPartyPageAuthInfo info = HttpContext.Current.Session["WXThirdPartyPageAuthInfo"] as WXThirdPartyPageAuthInfo;
            if (info == null)
            {
                Logger.GetRoot().Error("第三方平台oauth2.0网页授权登录参数为空");
                return new WXUserAccessToken() { ErrCode = 61450, ErrMsg = "第三方平台oauth2.0网页授权登录参数为空" };
            }

            // If the component token manager has no token, the request is still sent with an empty
            // component_access_token parameter.
            var componentAccessToken = WXComponentAccessTokenManager.Instance().AccessToken;
            url = string.Format(@"https://api.weixin.qq.com/sns/oauth2/component/access_token?appid={0}&code={1}&grant_type=authorization_code&component_appid={2}&component_access_token={3}"
                , info.AppId, info.Code, WXPayUtil.ComponentAppId, componentAccessToken == null ? "" : componentAccessToken.Token);

            HttpWebResponse myResp = null;
            try
            {
                myResp = HttpHelper.CreateGetHttpResponse(url, 5000, null, null);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("第三方平台获取当前微信用户的网页授权access_token时出现错误。", ex);
                return null;
            }

            string result = HttpHelper.GetResponseString(myResp);
            Logger.GetRoot().Debug("第三方平台已获取当前微信用户的网页授权access_token应答");

            // Same three outcomes as the direct exchange: success is cached under
            // "WXUserAccessToken", an error reply is logged and nulled, and a null parse result is
            // logged.
            WXUserAccessToken accessToken = ObjectFactory.JsonDeserialize<WXUserAccessToken>(result);
            if (accessToken != null && accessToken.ErrCode == 0)
            {
                HttpContext.Current.Session["WXUserAccessToken"] = accessToken;
            }
            else if (accessToken != null)
            {
                Logger.GetRoot().Error(string.Format("{2}-第三方平台获取网页授权access_token失败：{0},{1}", accessToken.ErrCode, accessToken.ErrMsg, HttpHelper.GetIpAddress()));
                accessToken = null;
            }
            else
            {
                Logger.GetRoot().Error("第三方平台获取的网页授权access_token格式错误，系统无法识别。");
            }

            return accessToken;
        }

        /// <summary>
        /// 获取当前微信用户的网页授权
        /// </summary>
        /// <returns>微信用户网页授权</returns>
        public static WXUserAccessToken GetWXUserAccessToken()
        {
            WXUserAccessToken accessToken = null;
            // In debug mode the method skips the session and WeChat and returns a fresh token
            // holding only a fixed OpenID, so every debug request maps to the same WeChat
            // identity.
            if (Config.IsDebug) // 调试情况
            {
                accessToken = new WXUserAccessToken();
                accessToken.OpenID = "oDebugOpenId0000000000000000";
                return accessToken;
            }

            if (WXPayUtil.IsThirdParty)
            {
                // A missing appid falls back to the configured authorizer app, and a missing code
                // or state becomes empty. The entry is rewritten on every call, even when a cached
                // token exists, so GetWXUserInfo always finds it in third-party mode.
                WXThirdPartyPageAuthInfo thirdPartyInfo = new WXThirdPartyPageAuthInfo()
                {
                    AppId = string.IsNullOrEmpty(HttpContext.Current.Request.QueryString["appid"]) ? WXPayUtil.AuthorizerAppId : HttpContext.Current.Request.QueryString["appid"],
                    Code = string.IsNullOrEmpty(HttpContext.Current.Request.QueryString["code"]) ? "" : HttpContext.Current.Request.QueryString["code"],
                    State = string.IsNullOrEmpty(HttpContext.Current.Request.QueryString["state"]) ? "" : HttpContext.Current.Request.QueryString["state"]
                };
                HttpContext.Current.Session["WXThirdPartyPageAuthInfo"] = thirdPartyInfo;
                accessToken = HttpContext.Current.Session["WXUserAccessToken"] as WXUserAccessToken; // 先从session中获取微信用户
                // A cached token wins, so the code exchange runs once per session unless the
                // session entry is cleared or a null was stored.
                accessToken = accessToken != null ? accessToken : GetThirdPartyWXUserAccessToken();
                // The result is written back even when it is null.
                HttpContext.Current.Session["WXUserAccessToken"] = accessToken;
            }
            else
            {
                // The order is session cache first, then the relay channel when the server type is
                // "2", then a code exchange only if the request carries a code. When none applies
                // the result is null, and GetWXUserInfo retries on the next call because it caches
                // an object whose AccessToken is null.
                if (HttpContext.Current.Session["WXUserAccessToken"] != null) // 先从session中获取微信用户
                {
                    accessToken = HttpContext.Current.Session["WXUserAccessToken"] as WXUserAccessToken;
                }
                else if (WXAccessTokenManager.WxTokenServerType == "2") // 走中量通道
                {
                    accessToken = TorraTraWXUtil.GetWXUserAccessToken();
                }
                else if (!string.IsNullOrEmpty(HttpContext.Current.Request.QueryString["code"])) //再从网页授权中通过code获取微信用户
                {
                    accessToken = GetWXUserAccessToken(WXPayUtil.AppID, WXPayUtil.AppSecret);
                }
            }

            return accessToken;
        }

        /// <summary>
        /// 获取当前微信用户
        /// </summary>
        /// <returns>当前微信用户</returns>
        public static WXUserInfo GetWXUserInfo()
        {
            WXUserInfo userInfo = null;

            // 先从Session中获取微信用户
            if (HttpContext.Current.Session["WXUserInfo"] != null)
            {
                userInfo = HttpContext.Current.Session["WXUserInfo"] as WXUserInfo;
            }

            // 需要重新获取微信用户网页授权
            if (userInfo == null || userInfo.AccessToken == null)
            {
                // A cached WXUserInfo is reused only when it has an access token. Otherwise a
                // fresh object replaces it, and any DefaultLicensePlate, MonthlyCardID or Mobile
                // stored on the old one is dropped.
                userInfo = new WXUserInfo();
                userInfo.AccessToken = GetWXUserAccessToken();

                if (userInfo.AccessToken != null)
                {
                    try
                    {
                        // 获取微信用户的基本信息
                        var thirdPartyInfo = HttpContext.Current.Session["WXThirdPartyPageAuthInfo"];
                        // The profile source follows the token path. Third-party info in the
                        // session, which GetWXUserAccessToken sets in third-party mode, means the
                        // authorizer's access token is used; server type "2" uses the relay
                        // channel; otherwise the platform's own access token is used.
                        if (thirdPartyInfo != null)
                        {
                            var authorizedInfo = WXAuthorizationManager.Instance.GetAuthorizerAccessToken(((WXThirdPartyPageAuthInfo)thirdPartyInfo).AppId);
                            userInfo.UserBaseInfo = GetWXUserBaseInfo(authorizedInfo.AuthorizerAccessToken, userInfo.AccessToken.OpenID);
                        }
                        else if (WXAccessTokenManager.WxTokenServerType == "2") // 走中量通道
                        {
                            userInfo.UserBaseInfo = TorraTraWXUtil.GetWXUserBaseInfo();
                        }
                        else
                        {
                            userInfo.UserBaseInfo = GetWXUserBaseInfo(WXAccessTokenManager.GetManager().AccessToken.Token, userInfo.AccessToken.OpenID);
                        }
                    }
                    catch (Exception ex)
                    {
                        // A profile failure is only logged. The object keeps its token with a null
                        // UserBaseInfo and is still cached below, so the profile is not fetched
                        // again while that token stays in the session.
                        Logger.GetRoot().Error(string.Format("获取微信用户【openid={0}】基本信息时出现错误", userInfo.AccessToken.OpenID), ex);
                    }
                }

                // This is stored even when AccessToken is null, and the null-token check above
                // makes the next call retry authorization.
                HttpContext.Current.Session["WXUserInfo"] = userInfo;
            }

            return userInfo;
        }

        /// <summary>
        /// 把常用车牌保存到Session中
        /// </summary>
        /// <param name="licensePlate">常用车牌</param>
        public static void SaveDefaultToSession(string licensePlate)
        {
            WXUserInfo wxUserInfo = WXUserUtil.GetWXUserInfo();
            // GetWXUserInfo always returns an object, either the cached one or a new one, so no
            // null check is needed before setting the plate.
            wxUserInfo.DefaultLicensePlate = licensePlate;
            HttpContext.Current.Session["WXUserInfo"] = wxUserInfo;
            Logger.GetRoot().Debug(string.Format("把常用车牌【{0}】保存到Session中", licensePlate));
        }

        /// <summary>
        /// 获取当前微信用户的常用车牌
        /// </summary>
        /// <returns>常用车牌</returns>
        public static string GetDefaultLicensePlate()
        {
            // 先从Session中获取微信用户的常用车牌
            WXUserInfo wxUserInfo = WXUserUtil.GetWXUserInfo();
            // An empty plate triggers a lookup by OpenID. The result is cached even when it is
            // null, so a user with no default plate is queried again on every call because null
            // still counts as empty here.
            if (string.IsNullOrEmpty(wxUserInfo.DefaultLicensePlate))
            {
                LicensePlateWebService licensePlateWs = ObjectFactory.GetWebService<LicensePlateWebService>();
                LicensePlateModel licensePlateModel = licensePlateWs.GetDefaultLicensePlate(wxUserInfo.AccessToken.OpenID);
                wxUserInfo.DefaultLicensePlate = (licensePlateModel == null ? (string)null : licensePlateModel.LicensePlate);
                HttpContext.Current.Session["WXUserInfo"] = wxUserInfo;
                Logger.GetRoot().Debug(string.Format("从数据库中获取当前微信用户的常用车牌: {0}", wxUserInfo.DefaultLicensePlate));
            }
            else
            {
                Logger.GetRoot().Debug(string.Format("从Session中获取当前微信用户的常用车牌: {0}", wxUserInfo.DefaultLicensePlate));
            }

            return wxUserInfo.DefaultLicensePlate;
        }

        /// <summary>
        /// 更新Session中的微信用户常用车牌
        /// </summary>
        public static void UpdateDefaultLicensePlate()
        {
            // Unlike GetDefaultLicensePlate, this always queries the service and overwrites the
            // cached plate, which picks up changes made after the plate was first cached.
            WXUserInfo wxUserInfo = WXUserUtil.GetWXUserInfo();

            LicensePlateWebService licensePlateWs = ObjectFactory.GetWebService<LicensePlateWebService>();
            LicensePlateModel licensePlateModel = licensePlateWs.GetDefaultLicensePlate(wxUserInfo.AccessToken.OpenID);
            wxUserInfo.DefaultLicensePlate = (licensePlateModel == null ? (string)null : licensePlateModel.LicensePlate);
            HttpContext.Current.Session["WXUserInfo"] = wxUserInfo;
            Logger.GetRoot().Debug(string.Format("从数据库中更新当前微信用户的常用车牌: {0}", wxUserInfo.DefaultLicensePlate));
        }

        /// <summary>
        /// 获取微信用户的基本信息
        /// </summary>
        /// <param name="accessToken"></param>
        /// <param name="openid"></param>
        /// <returns>微信用户的基本信息</returns>
        public static WXUserBaseInfo GetWXUserBaseInfo(string accessToken, string openid)
        {
            WXUserBaseInfo userInfo = null;

            // https://api.weixin.qq.com/cgi-bin/user/info?access_token=ACCESS_TOKEN&openid=OPENID&lang=zh_CN
            string url = @"https://api.weixin.qq.com/cgi-bin/user/info?access_token={0}&openid={1}&lang=zh_CN";
            // This request has no try/catch, so network errors reach the caller; GetWXUserInfo
            // catches and logs them.
            HttpWebResponse response = HttpHelper.CreateGetHttpResponse(string.Format(url, accessToken, openid), 10000, null, null);

            string result = HttpHelper.GetResponseString(response);
            // The full raw reply is logged at debug level before parsing.
            Logger.GetRoot().Debug("获取微信用户基本信息的应答结果：" + result);

            try
            {
                // A parse failure is rethrown as HttpResponseException carrying the raw reply text
                // and the original exception.
                userInfo = ObjectFactory.JsonDeserialize<WXUserBaseInfo>(result);
                return userInfo;
            }
            catch (Exception ex)
            {
                throw new HttpResponseException(string.Format("无法解析获取的微信用户基本信息，请检查：\r\n{0}", result), ex);
            }
        }

        /// <summary>
        /// 把会员卡号保存到Session中
        /// </summary>
        /// <param name="monthlyCardID">会员卡号</param>
        public static void SaveMonthlyCardIDToSession(string monthlyCardID, string mobile)
        {
            WXUserInfo wxUserInfo = WXUserUtil.GetWXUserInfo();
            // The card number and mobile are stored together on the same cached object, which
            // GetWXUserInfo may have just created.
            wxUserInfo.MonthlyCardID = monthlyCardID;
            wxUserInfo.Mobile = mobile;
            HttpContext.Current.Session["WXUserInfo"] = wxUserInfo;
            Logger.GetRoot().Debug(string.Format("把会员卡号【{0}】保存到Session中", monthlyCardID));
        }

        #region 读取微信用户信息

        /// <summary>
        /// 获取当前微信用户信息
        /// </summary>
        /// <returns>微信用户信息</returns>
        public static UserModel GetUserInfo()
        {
            // 获取微信用户
            UserModel userModel = null;

            WXUserInfo wxUserInfo = null;
            CAToneUserWebService userWS = null;
            ResResult rr = null;
            try
            {
                // Any exception while resolving the WeChat user or querying the user service ends
                // the method with null.
                wxUserInfo = GetWXUserInfo();

                userWS = ObjectFactory.GetWebService<CAToneUserWebService>();

                Logger.GetRoot().Debug(string.Format("获取微信用户：UnionID={0}, OpenID={1}", wxUserInfo.UnionID, wxUserInfo.OpenID));

                // Without a token there is no identity to look up, so the method logs the request
                // URL and returns null.
                if (wxUserInfo.AccessToken == null)
                {
                    Logger.GetRoot().Error(string.Format("无法获取微信用户网页授权: {0}", HttpContext.Current == null ? "" : HttpContext.Current.Request.Url.OriginalString));
                    return null;
                }
                // 先按照微信UnionID从数据库中查找
                if (!string.IsNullOrEmpty(wxUserInfo.UnionID))
                {
                    // Lookup is by UnionID first. It falls back to OpenID when there is no UnionID
                    // or the first lookup finds no record.
                    rr = userWS.GetUserByWxUserId(wxUserInfo.UnionID);
                }

                // 如果找不到，那么再按照微信OpenID从数据库中查找
                if (rr == null || rr.Data == null)
                {
                    rr = userWS.GetUserByWxOpenId(wxUserInfo.OpenID);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法获取当前用户信息。", ex);
                return null;
            }

            try
            {
                // A service error code is only logged and leaves userModel null, a found record is
                // returned, and in every other case, including a null result, a guest user is
                // created.
                if (rr != null && rr.ErrCode != 0)
                {
                    Logger.GetRoot().Error("无法获取当前用户信息：" + rr.ErrMsg);
                }
                // 如果找到了微信用户那么返回微信用户
                else if (rr != null && rr.Data != null)
                {
                    userModel = rr.Data as UserModel;

                    // 如果用微信openid匹配到了用户，但是微信用户的unionID不相同, 应该更新wx_user_id以及wx_open_id, 避免下次发生变化是又找不到
                    if (!string.IsNullOrEmpty(wxUserInfo.UnionID) && !wxUserInfo.UnionID.Equals(userModel.WxUserID))
                    {
                        userModel.WxUserID = wxUserInfo.UnionID;
                        userModel.WxOpenID = wxUserInfo.OpenID;
                        userWS.UpdateWxUserId(userModel.UserID, wxUserInfo.UnionID, wxUserInfo.OpenID);
                    }
                }
                //如果没找到，那么保存一个新的用户即游客自己返回一个userModel
                else
                {
                    // IsSubscribed is false here, so the new record takes its OpenID from the
                    // token. If AddUser returns no data, userModel stays null.
                    rr = NewAnonymousUser(wxUserInfo.AccessToken, wxUserInfo.UserBaseInfo, false, null);
                    if (rr.Data != null)
                    {
                        userModel = rr.Data as UserModel;
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures here are logged, and whatever userModel holds at that point is
                // returned.
                Logger.GetRoot().Error("添加微信用户信息时出现错误。", ex);
            }

            return userModel;
        }
        #endregion

        #region 微信用户保存

        /// <summary>
        /// 新建游客
        /// </summary>
        /// <returns></returns>
        public static UserModel NewAnonymousUser()
        {
            // The guest is built in memory only and is not saved here. Its password comes from
            // DefaultPassword, which may be a new random value on each call.
            UserModel userModel = new UserModel();
            userModel.UserName = "游客";
            userModel.UserType = UserType.Anonymous;
            userModel.Mobile = string.Empty;
            userModel.Email = string.Empty;
            userModel.Psw = WXUserUtil.DefaultPassword;
            userModel.Status = 1;
            userModel.CreateDate = DateTime.Now;
            userModel.UpdateDate = DateTime.Now;
            return userModel;
        }

        /// <summary>
        /// 把AccessToken、WXUserBaseInfo绑定到user对象
        /// </summary>
        /// <param name="wxUserAccessToken"></param>
        /// <param name="wxUserBaseInfo"></param>
        public static UserModel NewAnonymousUser(WXUserAccessToken wxUserAccessToken, WXUserBaseInfo wxUserBaseInfo)
        {
            UserModel userModel = NewAnonymousUser();
            // WxUserID falls back to the OpenID when the token has no UnionID, so it is set
            // whenever a token is given.
            if (wxUserAccessToken != null)
            {
                userModel.WxOpenID = wxUserAccessToken.OpenID;
                if (!string.IsNullOrEmpty(wxUserAccessToken.UnionID))
                {
                    userModel.WxUserID = wxUserAccessToken.UnionID;
                }
                else
                {
                    userModel.WxUserID = wxUserAccessToken.OpenID;
                }
            }

            // Profile fields are applied only when the profile reply has ErrCode 0; otherwise the
            // guest defaults stay in place.
            if (wxUserBaseInfo != null && wxUserBaseInfo.ErrCode == 0)
            {
                if (!string.IsNullOrEmpty(wxUserBaseInfo.nickname))
                {
                    // The nickname and the home address are passed through StringUtil.SubString
                    // with lengths 20 and 60.
                    userModel.UserName = StringUtil.SubString(wxUserBaseInfo.nickname, 20);
                }

                userModel.Gender = wxUserBaseInfo.Sex;
                // Country, province and city are joined with no separator.
                userModel.HomeAddr = StringUtil.SubString(wxUserBaseInfo.Country + wxUserBaseInfo.Province + wxUserBaseInfo.City, 60);
                if (!string.IsNullOrEmpty(wxUserBaseInfo.HeadImgUrl))
                {
                    userModel.HeadPic = wxUserBaseInfo.HeadImgUrl;
                }

                // A UnionID from the profile overrides the WxUserID derived from the token above.
                if (!string.IsNullOrEmpty(wxUserBaseInfo.UnionID))
                {
                    userModel.WxUserID = wxUserBaseInfo.UnionID;
                }
            }

            return userModel;
        }

        /// <summary>
        /// 把AccessToken、WXUserBaseInfo绑定到user对象
        /// </summary>
        /// <param name="wxUserAccessToken"></param>
        /// <param name="wxUserBaseInfo"></param>
        public static ResResult NewAnonymousUser(WXUserAccessToken wxUserAccessToken, WXUserBaseInfo wxUserBaseInfo, bool IsSubscribed, string wxOpenId)
        {
            ResResult rr = null;
            try
            {
                UserModel userModel = NewAnonymousUser(wxUserAccessToken, wxUserBaseInfo);

                // The original image URL is saved here because HeadPic is replaced by a file name
                // below, and the URL is still needed for the download after the insert.
                string headPicUrl = userModel.HeadPic;
                // 如果是扫描带参数的二维码关注微信公众号时，获取到的微信用户信息应从获取的数据里取
                if (IsSubscribed)
                {
                    // When the user arrived by subscribing, the OpenID passed in replaces the one
                    // taken from the token.
                    userModel.WxOpenID = wxOpenId;
                    userModel.WXIsSubscribed = true;
                }

                if (!string.IsNullOrEmpty(headPicUrl))
                {
                    // HeadPic becomes a file name built from UserID plus ".png".
                    userModel.HeadPic = userModel.UserID + ".png";
                }

                // 插入数据库
                CAToneUserWebService userWS = ObjectFactory.GetWebService<CAToneUserWebService>();
                rr = userWS.AddUser(userModel);

                // A non-zero ErrCode gets a prefixed message and is returned as it is, without
                // downloading the head image.
                if (rr.ErrCode != 0)
                {
                    rr.ErrMsg = "无法保存微信用户信息: " + rr.ErrMsg;
                    Logger.GetRoot().Error("添加微信用户信息时出现错误：" + rr.ErrMsg);
                }
                else if (rr.Data != null)
                {
                    userModel = rr.Data as UserModel;
                    if (!string.IsNullOrEmpty(headPicUrl))
                    {
                        // The head image is downloaded from the original URL into the file name
                        // held by the model the service returned.
                        FileUtil.CreateHeadPicByUrl(userModel.HeadPic, headPicUrl);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one from a null service result, becomes ResResult(1,
                // ...), so callers always receive a result object.
                rr = new ResResult(1, "无法保存微信用户信息");
                Logger.GetRoot().Error("添加微信用户信息时出现错误。", ex);
            }

            return rr;
        }
        #endregion

        #region 微信小程序登录凭证校验

        /// <summary>
        /// 获取微信小程序登录的code2Session
        /// </summary>
        /// <param name="appID">微信公众号appID</param>
        /// <param name="appSecret">微信公众号appSecrete</param>
        /// <param name="code">微信小程序登录临时凭证code</param>
        /// <returns>微信小程序登录code2Session</returns>
        public static WXMiniCode2Session GetWXMiniCode2Session(string appID, string appSecret, string code)
        {
            string url = string.Format(@"https://api.weixin.qq.com/sns/jscode2session?appid={0}&secret={1}&js_code={2}&grant_type=authorization_code",
                appID, appSecret, code);

            HttpWebResponse myResp = null;
            try
            {
                myResp = HttpHelper.CreateGetHttpResponse(url, 5000, null, null);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("微信小程序登录凭证校验时出现错误。", ex);
                return null;
            }

            string result = HttpHelper.GetResponseString(myResp);
            Logger.GetRoot().Info("已获取微信小程序登录凭证校验结果");

            // Success is cached under "WXMiniCode2Session", a WeChat error is logged with the
            // client IP and turned into null, and a null parse result is logged.
            WXMiniCode2Session accessToken = ObjectFactory.JsonDeserialize<WXMiniCode2Session>(result);
            if (accessToken != null && accessToken.ErrCode == 0)
            {
                HttpContext.Current.Session["WXMiniCode2Session"] = accessToken;
            }
            else if (accessToken != null)
            {
                Logger.GetRoot().Error(string.Format("{2}-微信小程序登录凭证校验失败：{0},{1}", accessToken.ErrCode, accessToken.ErrMsg, HttpHelper.GetIpAddress()));
                accessToken = null;
            }
            else
            {
                Logger.GetRoot().Error("微信小程序登录凭证校验结果格式错误，系统无法识别。");
            }

            return accessToken;
        }

        #endregion

        #region 通过微信小程序登录凭证校验，获取用户信息

        /// <summary>
        /// 通过微信小程序登录凭证校验，获取用户信息
        /// </summary>
        /// <param name="appID">微信公众号appID</param>
        /// <param name="appSecret">微信公众号appSecrete</param>
        /// <param name="code">微信小程序登录临时凭证code</param>
        /// <returns>当前微信用户</returns>
        public static UserModel GetWXMiniUserInfo(string appID, string appSecret, string code)
        {
            // 获取微信用户
            UserModel userModel = null;

            WXUserInfo wxUserInfo = null;
            CAToneUserWebService userWS = null;
            ResResult rr = null;
            try
            {
                // 先从Session中获取微信用户
                if (HttpContext.Current.Session["WXUserInfo"] != null)
                {
                    wxUserInfo = HttpContext.Current.Session["WXUserInfo"] as WXUserInfo;
                }

                if (wxUserInfo == null)
                {
                    wxUserInfo = new WXUserInfo();
                }

                // The exchange runs once per session. After it succeeds, later calls ignore the
                // code argument and reuse the stored result.
                if (wxUserInfo.Code2Session == null)
                {
                    wxUserInfo.Code2Session = GetWXMiniCode2Session(appID, appSecret, code);
                    // The object is stored even when the exchange failed, and the null
                    // Code2Session makes the next call try again.
                    HttpContext.Current.Session["WXUserInfo"] = wxUserInfo;
                }

                if (wxUserInfo.Code2Session != null)
                {
                    userWS = ObjectFactory.GetWebService<CAToneUserWebService>();
                    rr = userWS.GetUserByWxUserId(wxUserInfo.UserID);

                    if (rr != null && rr.ErrCode != 0)
                    {
                        Logger.GetRoot().Error("无法获取当前用户信息：" + rr.ErrMsg);
                    }
                    // 如果找到了微信用户那么返回微信用户
                    else if (rr != null && rr.Data != null)
                    {
                        userModel = rr.Data as UserModel;
                        userModel.SessionKey = wxUserInfo.Code2Session.SessionKey;

                        // 如果用微信openid匹配到了用户，但是微信用户的unionID不相同, 应该更新wx_user_id以及wx_open_id, 避免下次发生变化是又找不到
                        if ((!string.IsNullOrEmpty(wxUserInfo.UnionID) && !wxUserInfo.UnionID.Equals(userModel.WxUserID))
                            || (string.IsNullOrEmpty(userModel.WxUserID) && !string.IsNullOrEmpty(wxUserInfo.Code2Session.OpenID)))
                        {
                            userModel.WxMiniOpenID = wxUserInfo.Code2Session.OpenID;
                            // WxUserID prefers code2Session's UnionID and falls back to the mini
                            // program OpenID. For example, an empty UnionID with OpenID "m1"
                            // stores "m1" in both fields.
                            userModel.WxUserID = wxUserInfo.Code2Session.UnionID;
                            if (string.IsNullOrEmpty(userModel.WxUserID))
                            {
                                userModel.WxUserID = userModel.WxMiniOpenID;
                            }
                            userWS.UpdateWxMiniUserId(userModel.UserID, userModel.WxUserID, userModel.WxMiniOpenID);
                        }
                    }
                    //如果没找到，那么保存一个新的用户即游客自己返回一个userModel
                    else
                    {
                        // Unlike GetUserInfo, the guest is only built in memory and not added
                        // through the user service.
                        userModel = WXUserUtil.NewAnonymousUser();
                        userModel.SessionKey = wxUserInfo.Code2Session.SessionKey;
                        userModel.WxMiniOpenID = wxUserInfo.Code2Session.OpenID;
                        userModel.WxUserID = wxUserInfo.Code2Session.UnionID;
                        if (string.IsNullOrEmpty(userModel.WxUserID))
                        {
                            userModel.WxUserID = userModel.WxMiniOpenID;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged, and the method returns whatever userModel held, often
                // null.
                Logger.GetRoot().Error("无法获取当前用户信息。", ex);
            }

            return userModel;
        }
        #endregion
    }
}
