/*
 * Keeps track of the signed-in user and merchant for a web request. The ASP.NET session acts as a
 * cache in front of AES-encrypted cookies and web-service lookups, and the class also offers
 * helpers for per-user defaults, status labels, login state and a process-wide property manager
 * cache. Login writes encrypted IDs into cookies and the model into the session. Later reads try
 * the session first, then client-specific sources (Weixin, Alipay, token cookies), then the
 * database service, and write what they find back into the session. Most per-user helpers call
 * GetUserInfo, change the model and store it again under "session.userInfo", so they rely on
 * GetUserInfo never returning null.
 */
using System;
using System.Web;
using System.Collections.Generic;
using System.Linq;

using tordenia.os.Util;
using tordenia.Util;
using tordenia.CATone.WSProxy;
using tordenia.CATone.WSModel;
using Config = tordenia.Util.Config;
using DateUtil = tordenia.Util.DateUtil;
using Logger = tordenia.Util.Logger;
using ObjectFactory = tordenia.Util.ObjectFactory;
using ResResult = tordenia.CATone.WSModel.ResResult;

namespace tordenia.CATone.Common
{
    public static class UserUtil
    {
        public const string SYS_MANAGER = "10000";
        public const int MAX_PASSWORD_LEN = 6;

        /// <summary>
        /// 登出
        /// </summary>
        public static void Logout()
        {
            // Cookies are expired before the session is abandoned, so a later GetUserInfo cannot
            // rebuild the user from the userid or token cookies.
            ClearUserCookie();
            HttpContext.Current.Session.Clear();
            HttpContext.Current.Session.Abandon();
            AppUtil.GotoDefaultPage(AppUtil.IsAdmin);
        }

        /// <summary>
        /// 登出商户
        /// </summary>
        public static void LogoutBusiness()
        {
            ClearBusinessCookie();
            // Only the merchant entry is removed; a user signed in within the same session stays
            // logged in.
            HttpContext.Current.Session.Remove("session.businessInfo");
            AppUtil.RedirectLoginBusiness(false);
        }

        /// <summary>
        /// 把用户ID保存到Cookie
        /// </summary>
        public static void SaveLoginInfo(UserModel userInfo, bool rememberOnClient)
        {
            // The user ID is written as lowercase hex before encryption, e.g. 255 becomes "ff";
            // GetUserInfoFromCookie reverses this with Convert.ToInt32(data, 16).
            string data = SecurityUtil.EncryptByAesEcbPKCS7(Convert.ToString(userInfo.UserID, 16), Config.AppSecret, "");
            var userCookie = new HttpCookie("userid", data);
            // The userid cookie lasts 30 days, while the token cookies written by
            // SaveTokenToCookie last one day.
            userCookie.Expires = DateTime.Now.AddDays(30);
            HttpContext.Current.Response.Cookies.Add(userCookie);

            // Token cookies are written only when tokens are enabled and the model carries one;
            // without them, the default client path of GetUserInfo cannot restore this user from
            // cookies.
            if (Config.EnableToken && userInfo.Token != null)
            {
                SaveTokenToCookie(userInfo.Token);
            }

            // Caching the model in the session lets GetUserInfo return it on later requests
            // without any cookie or service lookup.
            HttpContext.Current.Session["session.userInfo"] = userInfo;
        }

        public static void SaveLoginInfo(BusinessSetModel businessSet, bool rememberOnClient)
        {
            // The merchant ID and the park ID are both required by GetBusinessInfoFromCookie,
            // which returns null if either cookie is missing.
            if (rememberOnClient)
            {
                string businessData = SecurityUtil.EncryptByAesEcbPKCS7(businessSet.BusinessID.ToString(), Config.AppSecret, "");
                var userCookie = new HttpCookie("buserid", businessData);
                userCookie.Expires = DateTime.Now.AddDays(30);
                HttpContext.Current.Response.Cookies.Add(userCookie);

                string parkData = SecurityUtil.EncryptByAesEcbPKCS7(businessSet.ParkID.ToString(), Config.AppSecret, "");
                userCookie = new HttpCookie("parkid", parkData);
                userCookie.Expires = DateTime.Now.AddDays(30);
                HttpContext.Current.Response.Cookies.Add(userCookie);
            }
            else
            {
                // Without remembering, any earlier buserid cookie is expired; that alone stops the
                // cookie restore, because both cookies are required.
                ClearBusinessCookie();
            }

            // The session copy is what GetBusinessInfo returns first, whether or not cookies were
            // written.
            HttpContext.Current.Session["session.businessInfo"] = businessSet;
        }


        public static void SaveTokenToCookie(TokenModel token)
        {
            // Only the owner is encrypted; the token value is stored as given and later compared
            // verbatim with the token the service returns.
            string data = SecurityUtil.EncryptByAesEcbPKCS7(token.TokenOwner, Config.AppSecret, "");
            var cookie = new HttpCookie("owner", data);
            cookie.Expires = DateTime.Now.AddDays(1);
            HttpContext.Current.Response.Cookies.Add(cookie);
            cookie = new HttpCookie("token", token.Token);
            cookie.Expires = DateTime.Now.AddDays(1);
            HttpContext.Current.Response.Cookies.Add(cookie);

            // If a user is already cached, the new token is set on that same object, so the
            // session copy stays current without being stored again.
            var value = HttpContext.Current.Session["session.userInfo"];
            if (value != null)
            {
                UserModel user = value as UserModel;
                user.Token = token;
            }
        }

        /// <summary>
        /// Restores the user from the owner and token cookies. The owner is decrypted and its
        /// current token fetched from the token web service. That token must equal the cookie and
        /// not be past its ExpireDateTime, and the user itself then comes from the userid cookie
        /// via GetUserInfoFromCookie. Returns null on a missing cookie, a mismatch or an error, and
        /// logs the problem instead of throwing.
        /// </summary>
        private static UserModel GetUserInfoFromTokenCookie()
        {
            UserModel user = null;

            var ownerCookie = HttpContext.Current.Request.Cookies["owner"];
            var tokenCookie = HttpContext.Current.Request.Cookies["token"];

            if (ownerCookie != null && !string.IsNullOrEmpty(ownerCookie.Value)
                && tokenCookie != null && !string.IsNullOrEmpty(tokenCookie.Value))
            {
                try
                {
                    string owner = SecurityUtil.DecryptByAesEcbPKCS7(ownerCookie.Value, Config.AppSecret, "");
                    var tokenWS = ObjectFactory.GetWebService<CAToneTokenWebService>();

                    ResResult result = tokenWS.GetToken(owner);

                    // No data together with ErrCode 0 is treated like an expiry, so it also leads
                    // to code 742 and to the cookies being removed below.
                    if (result.Data != null)
                    {
                        var theToken = result.Data as TokenModel;
                        // An expired token or a cookie value different from the service's token
                        // both raise code 742, which the catch block uses to expire the cookies.
                        if (theToken.ExpireDateTime < DateTime.Now || tokenCookie.Value != theToken.Token)
                        {
                            throw new CAException(742,
                                string.Format("令牌已过期[{0}]", DateUtil.Format(theToken.ExpireDateTime)));
                        }

                        user = GetUserInfoFromCookie();

                        // The token is attached and the user cached only for a positive UserID;
                        // otherwise the method still returns what GetUserInfoFromCookie gave,
                        // which may be null.
                        if (user != null && user.UserID > 0)
                        {
                            user.Token = theToken;
                            HttpContext.Current.Session["session.userInfo"] = user;
                        }
                    }
                    else
                    {
                        if (result.ErrCode == 0)
                        {
                            throw new CAException(742, "令牌已过期");
                        }
                        else
                        {
                            throw new CAException(result.ErrCode, result.ErrMsg);
                        }
                    }
                }
                catch (CAException ex)
                {
                    // Only code 742 expires the token and owner cookies; other service error codes
                    // leave them in place, so the next request tries again.
                    if (ex.Code == 742)
                    {
                        ClearTokenFromCookie();
                    }

                    Logger.GetRoot().Error(string.Format("无法从车安通令牌Cookie中获取当前用户信息: {0}", ex.Message));
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error("从车安通令牌Cookie中获取当前用户信息时出现错误。", ex);
                }
            }

            return user;
        }

        /// <summary>
        /// Builds a user view of a merchant: BusinessID becomes UserID, and name, password and
        /// status are copied; all other fields keep the values of a new UserModel.
        /// </summary>
        public static UserModel GetCAToneUserFrom(BusinessSetModel businessSet)
        {
            if (businessSet == null)
            {
                return null;
            }

            UserModel user = new UserModel();

            user.UserID = businessSet.BusinessID;
            user.UserName = businessSet.BusinessName;
            user.Psw = businessSet.Psw;
            user.Status = businessSet.Status;

            return user;
        }

        public static UserModel GetUserInfoFromCookie()
        {
            int userID = 0;
            var userCookie = HttpContext.Current.Request.Cookies["userid"];

            // A missing cookie, a value that fails to decrypt or to parse as hex, or a failed
            // lookup all end in null; exceptions here are swallowed.
            if (userCookie != null && !string.IsNullOrEmpty(userCookie.Value))
            {
                try
                {
                    string data = SecurityUtil.DecryptByAesEcbPKCS7(userCookie.Value, Config.AppSecret, "");
                    userID = Convert.ToInt32(data, 16);
                    return GetUserInfoFromDB(userID);
                }
                catch (Exception)
                {
                }
            }

            return null;
        }

        /// <summary>
        /// Asks the user web service for the ID; null Data, a result that is not a UserModel, or
        /// any exception gives null, and exceptions are logged.
        /// </summary>
        private static UserModel GetUserInfoFromDB(int userId)
        {
            UserModel user = null;

            try
            {
                CAToneUserWebService ws = ObjectFactory.GetWebService<CAToneUserWebService>();
                ResResult result = ws.GetUser(userId);

                if (result.Data != null)
                {
                    user = result.Data as UserModel;
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法获取当前用户信息。", ex);
            }

            return user;
        }

        public static BusinessSetModel GetBusinessInfoFromCookie()
        {
            BusinessSetModel setting = null;

            var userCookie = HttpContext.Current.Request.Cookies["buserid"];
            var pidCookie = HttpContext.Current.Request.Cookies["parkid"];

            // Both the merchant and the park cookie are required, so expiring buserid alone is
            // enough to stop this restore.
            if (userCookie == null || pidCookie == null)
            {
                return setting;
            }

            try
            {
                // The merchant ID stays a string because the business service takes it as one,
                // while the park ID must parse as an int.
                string businessId = SecurityUtil.DecryptByAesEcbPKCS7(userCookie.Value, Config.AppSecret, "");
                int parkId = int.Parse(SecurityUtil.DecryptByAesEcbPKCS7(pidCookie.Value, Config.AppSecret, ""));

                var bws = ObjectFactory.GetWebService<BusinessWebService>();
                ResResult result = bws.GetBusinessSet(parkId, businessId);

                if (result.Data != null)
                {
                    setting = result.Data as BusinessSetModel;
                    // The park ID from the cookie is set on the returned model, and the selected
                    // toll device is then looked up with that park and merchant.
                    setting.ParkID = parkId;

                    setting.CurrentTollDevice = GetTollDeviceFromCookie(setting.ParkID, businessId);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法获取当前商家信息。", ex);
            }

            return setting;
        }

        public static BusinessSetModel GetBusinessInfo()
        {
            BusinessSetModel businessSet = null;

            if (HttpContext.Current.Session["session.businessInfo"] != null)
            {
                businessSet = HttpContext.Current.Session["session.businessInfo"] as BusinessSetModel;
            }

            // a merchant remembered on this client (SaveLoginInfo, cleared again by LogoutBusiness) is known by its cookies
            if (businessSet == null)
            {
                // A merchant restored from cookies is written into the session, so later calls
                // skip the service lookups.
                businessSet = GetBusinessInfoFromCookie();
                if (businessSet != null)
                {
                    HttpContext.Current.Session["session.businessInfo"] = businessSet;
                }
            }

            return businessSet;
        }

        public static UserModel GetUserInfo()
        {
            // -1 means no caller-supplied ID; GetUserInfo(int) then skips the shared-session and
            // database fallbacks.
            return GetUserInfo(-1);
        }

        /// <summary>
        /// Resolves the current user and never returns null. It tries the session copy first. If
        /// that is missing or has UserID 0, it tries a client-specific source: the Weixin or Alipay
        /// helpers, otherwise the token cookies when enabled. If the user is still null, it uses
        /// the given userID, from the shared session store when Alipay sessions are enabled or from
        /// the database service when positive. A new UserModel is the last resort, and whatever is
        /// chosen is cached in the session.
        /// </summary>
        public static UserModel GetUserInfo(int userID)
        {
            UserModel user = null;

            if (HttpContext.Current.Session["session.userInfo"] != null)
            {
                user = HttpContext.Current.Session["session.userInfo"] as UserModel;
            }

            if (user == null || user.UserID == 0)
            {
                switch (AppUtil.ClientSystem)
                {
                    case ClientSystem.Weixin:
                        user = tordenia.WXServices.User.WXUserUtil.GetUserInfo();
                        // The Weixin result is stored even if it is null; the null case is
                        // replaced by an empty model further down.
                        HttpContext.Current.Session["session.userInfo"] = user;
                        break;
                    case ClientSystem.Alipay:
                        user = tordenia.AlipayServices.User.AlipayUserUtil.GetUserInfo();

                        // With Alipay sessions on, the user is also saved under userInfo_{UserID},
                        // e.g. userInfo_42, so a later call can find it by ID through the shared
                        // session store.
                        if (user != null && AppUtil.IsEnabledAlipaySession)
                        {
                            tordenia.CATone.Common.Session.SessionManager.GetManager().Save(
                                string.Format("userInfo_{0}", user.UserID), user);
                        }

                        HttpContext.Current.Session["session.userInfo"] = user;
                        break;
                    default:
                        if (Config.EnableToken)
                        {
                            user = GetUserInfoFromTokenCookie();
                        }

                        break;
                }
            }
            else if (AppUtil.ClientSystem == ClientSystem.Alipay && AppUtil.IsEnabledAlipaySession)
            {
                // A user already in the session still has Refresh called on its shared entry,
                // under the same userInfo_{UserID} key.
                tordenia.CATone.Common.Session.SessionManager.GetManager().Refresh(
                    string.Format("userInfo_{0}", user.UserID));
            }

            if (user == null)
            {
                // When Alipay sessions are enabled and an ID is given, only the shared store is
                // tried. The database lookup below runs only otherwise, and only for positive IDs;
                // e.g. GetUserInfo(0) with Alipay sessions off reaches neither and ends with an
                // empty model.
                if (userID != -1 && AppUtil.IsEnabledAlipaySession)
                {
                    object userInfo = tordenia.CATone.Common.Session.SessionManager.GetManager().GetSession(
                        string.Format("userInfo_{0}", userID));
                    if (userInfo != null)
                    {
                        user = userInfo as UserModel;
                    }
                }
                else if (userID > 0)
                {
                    user = GetUserInfoFromDB(userID);
                }

                if (user == null)
                {
                    // The empty model keeps callers that dereference the result working. It is
                    // cached, but a later call only trusts a cached user whose UserID is nonzero,
                    // so the lookups are repeated while that holds.
                    user = new UserModel();
                }

                HttpContext.Current.Session["session.userInfo"] = user;
            }

            return user;
        }

        /// <summary>
        /// Unlike GetUserInfo, this can return null. It uses only the session and, when enabled,
        /// the token cookies, and never falls back to Weixin, Alipay or the database.
        /// </summary>
        public static UserModel GetUserInfoFromSession()
        {
            UserModel user = null;

            if (HttpContext.Current.Session["session.userInfo"] != null)
            {
                user = HttpContext.Current.Session["session.userInfo"] as UserModel;
            }

            if (user == null && Config.EnableToken)
            {
                user = GetUserInfoFromTokenCookie();
            }

            return user;
        }

        public static bool CheckLoginInfo(ClientSystem clientSystem)
        {
            // GetUserInfo runs for every client system, so it may fill the session even when the
            // result is false.
            UserModel user = GetUserInfo();
            switch (clientSystem)
            {
                case ClientSystem.Web:
                case ClientSystem.App:
                    // Web and App need a nonzero UserID, DEBUG always passes, and every other
                    // system, Weixin and Alipay included, gets false.
                    return user.UserID != 0;
                case ClientSystem.DEBUG:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// 检查是否为管理员账号登录
        /// </summary>
        /// <returns>是否管理员账号</returns>
        public static bool CheckLoginAdmin()
        {
            UserModel user = GetUserInfo();
            // Admin means a logged-in user whose type is one of these five; PropertyOperator and
            // all other types are excluded.
            return user.UserID != 0
                &&
                (user.UserType == UserType.PropertyManager
                || user.UserType == UserType.SysUser
                || user.UserType == UserType.SecurityCommissioner
                || user.UserType == UserType.DepartmentCommissioner
                || user.UserType == UserType.DisplayManager);
        }

        /// <summary>
        /// Grants access when the user is logged in and the list contains its type or UserType.All;
        /// a null or empty list always denies. E.g. {Owner, Tenant} admits an Owner but not a
        /// Guest.
        /// </summary>
        public static bool CheckAccessRights(UserModel userInfo, UserType[] accessRights)
        {
            if (userInfo != null
                && userInfo.UserID != 0
                && accessRights != null
                && accessRights.Length > 0)
            {
                foreach (var ar in accessRights)
                {
                    if (ar == userInfo.UserType || ar == UserType.All)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// 保存常用车牌到Session
        /// </summary>
        public static void SaveDefaultLicensePlateToSession(string licensePlate)
        {
            UserModel userInfo = GetUserInfo();
            userInfo.DefaultLicensePlate = licensePlate;
            // Not every path of GetUserInfo stores the model, e.g. a token-cookie user with a
            // non-positive UserID, so it is written back here to make the session hold the change.
            HttpContext.Current.Session["session.userInfo"] = userInfo;

            Logger.GetRoot().Debug(string.Format("把常用车牌【{0}】保存到Session中", licensePlate));
        }

        public static void SaveDefaultHistoryLPToSession(string licensePlate)
        {
            UserModel userInfo = GetUserInfo();
            userInfo.DefaultHistoryLP = licensePlate;
            HttpContext.Current.Session["session.userInfo"] = userInfo;

            Logger.GetRoot().Debug(string.Format("把常用历史车牌【{0}】保存到Session中", licensePlate));
        }

        public static void SaveDefaultAreaToSession(int areaId)
        {
            UserModel userInfo = GetUserInfo();
            // The area ID kept here is what GetDefaultAreaID returns next, without asking the area
            // service.
            userInfo.DefaultAreaID = areaId;
            HttpContext.Current.Session["session.userInfo"] = userInfo;

            Logger.GetRoot().Debug(string.Format("把常用车牌【{0}】保存到Session中", areaId));
        }

        /// <summary>
        /// 获取常用车牌
        /// </summary>
        public static string GetDefaultLicensePlate()
        {
            UserModel userInfo = GetUserInfo();
            // An empty plate counts as not loaded, so the service is asked on each call until it
            // returns one; the result, even null, is cached on the session model.
            if (string.IsNullOrEmpty(userInfo.DefaultLicensePlate))
            {
                LicensePlateWebService ws = ObjectFactory.GetWebService<LicensePlateWebService>();
                LicensePlateModel lp = ws.GetDefaultLicensePlate(userInfo.UserID.ToString());

                userInfo.DefaultLicensePlate = lp == null ? null : lp.LicensePlate;
                HttpContext.Current.Session["session.userInfo"] = userInfo;
                Logger.GetRoot().Debug(string.Format("从数据库中获取当前用户的常用车牌: {0}", userInfo.DefaultLicensePlate));
            }
            else
            {
                Logger.GetRoot().Debug(string.Format("从Session中获取当前用户的常用车牌: {0}", userInfo.DefaultLicensePlate));
            }

            return userInfo.DefaultLicensePlate;
        }

        public static string GetDefaultLicenseColor()
        {
            UserModel userInfo = GetUserInfo();
            string color = "";

            if (string.IsNullOrEmpty(userInfo.DefaultLicensePlate))
            {
                LicensePlateWebService ws = ObjectFactory.GetWebService<LicensePlateWebService>();
                LicensePlateModel lp = ws.GetDefaultLicensePlate(userInfo.UserID.ToString());
                // Null when the service has no default plate for the user.
                color = lp == null ? null : lp.LicenseColor;

                Logger.GetRoot().Debug(string.Format("从数据库中获取当前用户的常用车牌颜色: {0}{1}",
                    userInfo.DefaultLicensePlate, color));
            }
            else
            {
                Logger.GetRoot().Debug(string.Format("从Session中获取当前用户的常用车牌: {0}{1}",
                    userInfo.DefaultLicensePlate, color));
            }

            return color;
        }

        public static string GetLicenseColor(string licensePlate)
        {
            UserModel userInfo = GetUserInfo();
            string color = "";

            if (string.IsNullOrEmpty(licensePlate))
            {
                LicensePlateWebService ws = ObjectFactory.GetWebService<LicensePlateWebService>();
                LicensePlateModel lp = ws.GetLicensePlate(userInfo.UserID.ToString(), licensePlate);
                color = lp == null ? null : lp.LicenseColor;

                Logger.GetRoot().Debug(string.Format("从数据库中获取当前用户的常用车牌颜色: {0}{1}",
                    userInfo.DefaultLicensePlate, color));
            }
            else
            {
                Logger.GetRoot().Debug(string.Format("从Session中获取当前用户的常用车牌: {0}{1}",
                    userInfo.DefaultLicensePlate, color));
            }

            return color;
        }

        public static string GetDefaultHistoryLP()
        {
            UserModel userInfo = GetUserInfo();
            if (string.IsNullOrEmpty(userInfo.DefaultHistoryLP))
            {
                LicensePlateWebService ws = ObjectFactory.GetWebService<LicensePlateWebService>();
                ResResult result = ws.GetDefaultHistoryLP(userInfo.UserID.ToString());

                // Same pattern as GetDefaultLicensePlate, but the history plate comes wrapped in a
                // ResResult whose Data is a LicensePlateModel.
                userInfo.DefaultHistoryLP = result.Data == null ? null : (result.Data as LicensePlateModel).LicensePlate;
                HttpContext.Current.Session["session.userInfo"] = userInfo;
                Logger.GetRoot().Debug(string.Format("从数据库中获取当前用户的常用车牌: {0}", userInfo.DefaultHistoryLP));
            }
            else 
            {
                Logger.GetRoot().Debug(string.Format("从Session中获取当前用户的常用车牌: {0}", userInfo.DefaultHistoryLP)); 
            }

            return userInfo.DefaultHistoryLP;
        }

        /// <summary>
        /// 获取常用车场
        /// </summary>
        public static int GetDefaultAreaID()
        {
            int areaID;
            try
            {
                UserModel userInfo = GetUserInfo();
                // A null DefaultAreaID means not loaded yet; once loaded, even 0 is cached, so the
                // service is not asked again.
                if (!userInfo.DefaultAreaID.HasValue)
                {
                    CAToneAreaWebService ws = ObjectFactory.GetWebService<CAToneAreaWebService>();
                    // Lookup order: the default history area, then the first of the history areas,
                    // then 0 when there are none.
                    var area = ws.GetDefaultHistoryArea(userInfo.UserID);

                    if (area == null)
                    {
                        var hisAreas = ws.GetHistoryAreas(userInfo.UserID);
                        userInfo.DefaultAreaID = hisAreas == null || hisAreas.Length == 0
                            ? 0
                            : hisAreas[0].AreaID;
                    }
                    else
                    {
                        userInfo.DefaultAreaID = area == null ? 0 : area.AreaID;
                    }

                    HttpContext.Current.Session["session.userInfo"] = userInfo;

                    Logger.GetRoot().Debug(string.Format("从数据库中获取当前用户的常用车场: {0}", userInfo.DefaultAreaID));
                }
                else
                {
                    Logger.GetRoot().Debug(string.Format("从Session中获取当前用户的常用车场: {0}", userInfo.DefaultAreaID));
                }

                areaID = userInfo.DefaultAreaID.Value;
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("获取当前用户的常用车场ID时出现错误：", ex);
                // Any failure, including one from GetUserInfo or the service, yields 0 instead of
                // an exception.
                areaID = 0;
            }

            return areaID;
        }

        /// <summary>
        /// 更新常用车牌
        /// </summary>
        public static void UpdateDefaultLicensePlate()
        {
            UserModel userInfo = GetUserInfo();

            LicensePlateWebService ws = ObjectFactory.GetWebService<LicensePlateWebService>();
            // Always asks the service, unlike GetDefaultLicensePlate, so a changed default
            // replaces the cached one and a missing default clears it to null.
            LicensePlateModel lp = ws.GetDefaultLicensePlate(userInfo.UserID.ToString());

            userInfo.DefaultLicensePlate = lp == null ? null : lp.LicensePlate;
            HttpContext.Current.Session["session.userInfo"] = userInfo;
            Logger.GetRoot().Debug(string.Format("从数据库中更新当前用户的常用车牌: {0}", userInfo.DefaultLicensePlate));
        }

        /// <summary>
        /// 保存产门卡号或特殊卡号到Session
        /// </summary>
        /// <param name="monthlyCardID">产门卡或特殊卡卡号</param>
        public static void SaveMonthlyCardIDToSession(string monthlyCardID, string mobile)
        {
            UserModel userInfo = GetUserInfo();
            userInfo.MonthlyCardID = monthlyCardID;
            // Both the card number and the mobile number are set on the session model; only the
            // card number is logged.
            userInfo.Mobile = mobile;
            HttpContext.Current.Session["session.userInfo"] = userInfo;

            Logger.GetRoot().Debug(string.Format("把会员卡号【{0}】保存到Session中", monthlyCardID));
        }

        public static void SaveLoginInfo4Register(UserModel userInfo)
        {
            // A separate session key holds the user during registration, so it never replaces the
            // logged-in user under session.userInfo.
            HttpContext.Current.Session["session.userInfo4Register"] = userInfo;
        }

        public static UserModel GetLoginInfo4Register()
        {
            return HttpContext.Current.Session["session.userInfo4Register"] as UserModel;
        }

        public static void ClearLoginInfo4Register()
        {
            HttpContext.Current.Session["session.userInfo4Register"] = null;
        }

        public static string GetUserTypeName(UserType userType)
        {
            string userTypeName = null;
            switch (userType)
            {
                case UserType.All:
                    userTypeName = "所有用户";
                    break;
                case UserType.User:
                    userTypeName = "普通用户";
                    break;
                case UserType.Tenant:
                    userTypeName = "租户";
                    break;
                case UserType.Owner:
                    userTypeName = "业主";
                    break;
                case UserType.Householder:
                    userTypeName = "户主";
                    break;
                case UserType.Business:
                    userTypeName = "商户";
                    break;
                case UserType.SecurityCommissioner:
                    userTypeName = "保卫专员";
                    break;
                case UserType.DepartmentCommissioner:
                    userTypeName = "部门专员";
                    break;
                case UserType.PropertyManager:
                    userTypeName = "物业管理员";
                    break;
                case UserType.PropertyOperator:
                    userTypeName = "物业操作员";
                    break;
                case UserType.DisplayManager:
                    userTypeName = "对讲管理员";
                    break;
                case UserType.Guest:
                    userTypeName = "游客";
                    break;
                case UserType.SysUser:
                    userTypeName = "系统用户";
                    break;
                default:
                    // Unknown values throw ArgumentOutOfRangeException instead of returning null.
                    throw new ArgumentOutOfRangeException("userType");
            }

            return userTypeName;
        }

        public static string GetUserStatusName(int userStatus)
        {
            string userStatusName = null;
            // The status arrives as an int and is compared with the enum values; unlisted values
            // return null.
            switch (userStatus)
            {
                case (int)UserStauts.Active:
                    userStatusName = "启用";
                    break;
                case (int)UserStauts.Disable:
                    userStatusName = "停用";
                    break;
                case (int)UserStauts.Cancel:
                    userStatusName = "销户";
                    break;
                case (int)UserStauts.Lock:
                    userStatusName = "锁定";
                    break;
                case (int)UserStauts.Verifying:
                    userStatusName = "待确认邮箱";
                    break;
                case (int)UserStauts.RegisterIng:
                    userStatusName = "待完成注册";
                    break;
                case (int)UserStauts.ChangeAreaVerifying:
                    userStatusName = "分区确认中";
                    break;
                case (int)UserStauts.ChangeMobileVerifying:
                    userStatusName = "用户确认中";
                    break;
                case (int)UserStauts.ChangeAreaRefused:
                    userStatusName = "分区已拒绝";
                    break;
                case (int)UserStauts.ChangeMobileRefused:
                    userStatusName = "用户已拒绝";
                    break;
            }

            return userStatusName;
        }

        public static string GetMsgSourceStatusName(CatMsgSourceStatus sourceStatus)
        {
            string msgSourceStatusName = null;
            // Unlisted values return null.
            switch (sourceStatus)
            {
                case CatMsgSourceStatus.None:
                    msgSourceStatusName = "未定义";
                    break;
                case CatMsgSourceStatus.Accepted:
                    msgSourceStatusName = "已接受";
                    break;
                case CatMsgSourceStatus.Disabled:
                    msgSourceStatusName = "已停用";
                    break;
                case CatMsgSourceStatus.UnAccepted:
                    msgSourceStatusName = "已取消";
                    break;
                case CatMsgSourceStatus.Locked:
                    msgSourceStatusName = "已锁定";
                    break;
                case CatMsgSourceStatus.Registerrd:
                    msgSourceStatusName = "待确认邮箱";
                    break;
                case CatMsgSourceStatus.Registing:
                    msgSourceStatusName = "待完成注册";
                    break;
                case CatMsgSourceStatus.ChangeAreaVerifying:
                    msgSourceStatusName = "分区确认中";
                    break;
                case CatMsgSourceStatus.ChangeMobileVerifying:
                    msgSourceStatusName = "用户确认中";
                    break;
                case CatMsgSourceStatus.ChangeAreaRefused:
                    msgSourceStatusName = "分区已拒绝";
                    break;
                case CatMsgSourceStatus.ChangeMobileRefused:
                    msgSourceStatusName = "用户已拒绝";
                    break;
            }

            return msgSourceStatusName;
        }

        public static string GetCssClass(int userStatus)
        {
            string cssClass = null;
            // Only five statuses have a badge class; the others, such as the change-verifying
            // states, return null.
            switch (userStatus)
            {
                case (int)UserStauts.Active:
                    cssClass = "am-badge am-badge-success";
                    break;
                case (int)UserStauts.Disable:
                    cssClass = "am-badge";
                    break;
                case (int)UserStauts.Cancel:
                    cssClass = "am-badge am-badge-danger";
                    break;
                case (int)UserStauts.Lock:
                    cssClass = "am-badge am-badge-danger";
                    break;
                case (int)UserStauts.Verifying:
                    cssClass = "am-badge am-badge-danger";
                    break;
            }

            return cssClass;
        }

        public static string GetShakeDevicesJson()
        {
            // Stays the JSON "[]" when the list is null or empty or the call fails, so callers
            // always receive a JSON array string.
            string shakeDevicesJson = "[]";
            try
            {
                CAToneShakeWebService shakeWs = ObjectFactory.GetWebService<CAToneShakeWebService>();
                ResResult result;

                result = shakeWs.GetShakeDeviceListByUserID(GetUserInfo().UserID);
                if (result != null && result.List != null && result.List.Length > 0)
                {
                    shakeDevicesJson = ObjectFactory.JsonSerialize(result.List);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("获取当前用户的摇一摇设备列表时出现错误", ex);
            }

            return shakeDevicesJson;
        }

        private static void ClearUserCookie()
        {
            var userCookie = new HttpCookie("userid");
            // Sending a cookie whose expiry is in the past makes the browser delete it; every
            // clear method here uses a date one day back.
            userCookie.Expires = DateTime.Now.AddDays(-1);
            HttpContext.Current.Response.Cookies.Add(userCookie);

            ClearTokenFromCookie();
        }

        public static void ClearTokenFromCookie()
        {
            // Clears both cookies that SaveTokenToCookie writes; the Token on the session user is
            // left as it is.
            var tokenCookie = new HttpCookie("token");
            tokenCookie.Expires = DateTime.Now.AddDays(-1);
            HttpContext.Current.Response.Cookies.Add(tokenCookie);

            tokenCookie = new HttpCookie("owner");
            tokenCookie.Expires = DateTime.Now.AddDays(-1);
            HttpContext.Current.Response.Cookies.Add(tokenCookie);
        }

        private static void ClearBusinessCookie()
        {
            // Only buserid is expired; parkid stays, and GetBusinessInfoFromCookie returns null
            // without buserid.
            var userCookie = new HttpCookie("buserid");
            userCookie.Expires = DateTime.Now.AddDays(-1);
            HttpContext.Current.Response.Cookies.Add(userCookie);
        }

        public static string GeneralState()
        {
            // The state is the numeric client system, an underscore and a GUID, e.g. "2_" followed
            // by the GUID. The GUID's default form uses hyphens, so the first underscore always
            // ends the number.
            string state = string.Format("{0}_{1}", AppUtil.ClientSystem.ToString("D"), Guid.NewGuid().ToString());
            // Kept in the session so that ValidateState can compare against it when the value
            // comes back.
            HttpContext.Current.Session["login.state"] = state;
            return state;
        }

        public static string GetState()
        {
            object state = HttpContext.Current.Session["login.state"];
            return state == null ? null : state.ToString();
        }

        public static ClientSystem GetClientSystemFromState(string state)
        {
            try
            {
                // Reads the digits before the first underscore, e.g. "2_..." gives 2; a null
                // state, a missing underscore or a non-numeric prefix all become the same generic
                // exception.
                return (ClientSystem)int.Parse(state.Substring(0, state.IndexOf('_')));
            }
            catch (System.Exception)
            {
                throw new System.Exception("无效的客户端系统参数");
            }
        }

        public static bool ValidateState(string state)
        {
            try
            {
                // Exact string comparison with the value GeneralState saved in this session.
                return state == GetState();
            }
            catch (System.Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Process-wide cache of active property managers keyed by UserID and shared by all
        /// requests; ResetPropertyManagers rebuilds it under _lockPropertyManagers.
        /// </summary>
        private static System.Collections.Hashtable _PropertyManagers = new System.Collections.Hashtable();
        private static object _lockPropertyManagers = new object();

        /// <summary>
        /// 重置物业管理员列表
        /// </summary>
        public static void ResetPropertyManagers()
        {
            lock (_lockPropertyManagers)
            {
                try
                {
                    // The cache is emptied before the reload. If the service fails or returns
                    // nothing, it stays empty, and the next GetPropertyManager or
                    // SavePropertyManager triggers another reload.
                    _PropertyManagers.Clear();

                    CAToneUserWebService ws = ObjectFactory.GetWebService<CAToneUserWebService>();
                    UserConditionModel con = new UserConditionModel();
                    con.UserType = UserType.PropertyManager;
                    // Only users with Active status are requested, with the status passed as its
                    // number in string form.
                    con.Statuses = ((int)(UserStauts.Active)).ToString("D");

                    ResResult result = ws.GetUserList(con);
                    if (result.ErrCode == 0
                        && result.List != null
                        && result.List.Length > 0)
                    {
                        foreach (var ud in result.List)
                        {
                            // Hashtable.Add throws on a duplicate UserID; the catch below then
                            // logs the error, and the entries added so far are kept.
                            _PropertyManagers.Add(((UserModel)ud).UserID, ud);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error("重置物业管理员列表时出现错误。", ex);
                }
            }
        }

        public static UserModel GetPropertyManager(int userId)
        {
            // An empty cache is loaded lazily on first use.
            if (_PropertyManagers.Count == 0)
            {
                ResetPropertyManagers();
            }

            // The Hashtable indexer returns null for an unknown key, so a missing manager gives
            // null rather than an exception.
            UserModel user = _PropertyManagers[userId] as UserModel;
            return user;
        }

        public static void SavePropertyManager(UserModel user)
        {
            if (user == null)
            {
                return;
            }

            if (_PropertyManagers.Count == 0)
            {
                ResetPropertyManagers();
            }
            
            // Only property managers and system users are kept; any other user is ignored.
            if (!user.IsPropertyManager() && user.UserType != UserType.SysUser)
            {
                return;
            }

            // An existing entry is replaced, otherwise a new one is added, so saving the same user
            // twice does not throw.
            if (_PropertyManagers[user.UserID] != null)
            {
                _PropertyManagers[user.UserID] = user;
            }
            else
            {
                _PropertyManagers.Add(user.UserID, user);
            }
        }

        public static void SaveCurrentAreaIdToSession(int areaId)
        {
            HttpContext.Current.Session["session.current.areaid"] = areaId;
        }

        public static int TakeCurrentAreaId()
        {
            try
            {
                // Convert.ToInt32 turns a missing entry (null) into 0, so -1 comes only from a
                // value that cannot be converted; the entry is removed after reading, so each
                // stored ID is taken once.
                int areaId = Convert.ToInt32(HttpContext.Current.Session["session.current.areaid"]);
                HttpContext.Current.Session.Remove("session.current.areaid");
                return areaId;
            }
            catch (Exception)
            {
                return -1;
            }
        }

        public static int GetCurrentAreaId()
        {
            try
            {
                // Same conversion as TakeCurrentAreaId, but the entry is kept.
                return Convert.ToInt32(HttpContext.Current.Session["session.current.areaid"]);
            }
            catch (Exception)
            {
                return -1;
            }
        }

        public static TollDeviceModel GetTollDeviceFromCookie(int parkId, string businessId)
        {
            TollDeviceModel device = null;

            var deviceCookie = HttpContext.Current.Request.Cookies["tollDeviceID"];

            if (deviceCookie != null)
            {
                try
                {
                    var bws = ObjectFactory.GetWebService<BusinessWebService>();
                    // The device ID cookie must hold an int; a parse or service failure is logged
                    // and gives null.
                    ResResult result = bws.GetTollDevice(parkId, businessId ,int.Parse(deviceCookie.Value));

                    if (result.Data != null)
                    {
                        device = result.Data as TollDeviceModel;
                    }
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error("无法获取当前消费点信息。", ex);
                }
            }

            return device;
        }

        public static bool ValidateOpenDoorRequest()
        {
            // Allows an open-door request at most once per ten seconds per session. The first
            // request stores the time, and a later one passes only when more than ten seconds have
            // gone by, which resets the time. E.g. requests at 0 s, 5 s and 11 s give true, false,
            // true; a refused request does not move the stored time.
            bool validated = false;
            try
            {
                object value = HttpContext.Current.Session["session.OpenDoorRequest.time"];
                if (value == null)
                {
                    HttpContext.Current.Session["session.OpenDoorRequest.time"] = DateTime.Now;
                    validated = true;
                }
                else
                {
                    DateTime lastRequest = (DateTime)value;
                    if ((DateTime.Now-lastRequest).TotalSeconds>10)
                    {
                        HttpContext.Current.Session["session.OpenDoorRequest.time"] = DateTime.Now;
                        validated = true;
                    }
                }
            }
            catch (Exception)
            {
            }

            // Any exception, such as a stored value that is not a DateTime, leaves the result
            // false.
            return validated;
        }


        public static void SaveDiscountSetToSession(DiscountSetModel discountSet)
        {
            // The discount set stays in the session until overwritten; nothing in this class
            // removes it.
            HttpContext.Current.Session["session.current.discountSet"] = discountSet;
        }

        public static DiscountSetModel GetDiscountSetFromSession()
        {
            object value = HttpContext.Current.Session["session.current.discountSet"];
            // A stored value of another type also gives null.
            return value == null ? null : value as DiscountSetModel;
        }
    }
}
