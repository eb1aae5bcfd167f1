/*
 * Keeps a cache of access tokens for the apps in WXMiniProgramUtil.AppList and refreshes it in the
 * background. GetManager creates one shared instance, and Start fills the cache and then runs
 * Manage on a new thread. Manage checks every 500 ms and calls Refresh, which rebuilds the whole
 * cache, when the cache is empty or the expiry time minus a lead time has passed. GetAccessToken
 * reads the cache and, on a miss, fetches one app's token through UpdateAccessToken. Writers never
 * change the dictionary in place: they build a new one and swap the AccessTokenList reference
 * under _listLock.
 */
using tordenia.Util;
using tordenia.WXServices.MiniProgram;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Web;

namespace tordenia.WXServices.AccessToken
{
    public class WXMiniAccessTokenManager
    {
        /// <summary>
        /// Manage loops while this is true, and GetManager builds a new manager when it is false,
        /// so Stop and a failed Start both lead to a new instance.
        /// </summary>
        private bool _isRunning = false;
        /// <summary>
        /// Refresh sets this to its start time plus the first token's ExpiresIn. Its first value is
        /// the construction time, so Manage's first pass is already past the deadline and refreshes
        /// once more.
        /// </summary>
        private DateTime _expireTime = DateTime.Now;
        /// <summary>
        /// string.Format puts AppKey in {0} and AppSecret in {1}.
        /// </summary>
        private const string TOKEN_URL =
           "https://api.weixin.qq.com/cgi-bin/token?grant_type=client_credential&appid={0}&secret={1}";

        public static bool IsGetWxTokenFromSpecifiedService { get; set; }
        /// <summary>
        /// Used only when the flag above is true and this is non-empty. It is a format string that
        /// gets AppKey as {0} and AppSecret as {1}; a bad format throws inside the try in
        /// GetAccessToken(AppUserBase), which then returns null.
        /// </summary>
        public static string Address4GetWxToken { get; set; }

        /// <summary>
        /// Keyed by AppKey and holding only tokens with ErrCode 0 and a non-empty Token; replaced
        /// as a whole rather than changed in place.
        /// </summary>
        public Dictionary<string, WXAccessToken> AccessTokenList { get; set; }

        private int? _aheadOfTimeOnRefreshAccessToken = null;
        /// <summary>
        /// Lead time in seconds, read from config once. A missing or unparsable value gives 600.
        /// Example: ExpiresIn 7200 fetched at 10:00 sets expiry to 12:00, so Manage refreshes from
        /// 11:50.
        /// </summary>
        public int AheadOfTimeOnRefreshAccessToken
        {
            get
            {
                if (!_aheadOfTimeOnRefreshAccessToken.HasValue)
                {
                    try
                    {
                        _aheadOfTimeOnRefreshAccessToken = int.Parse(Config.Get("AheadOfTimeOnRefreshAccessToken"));
                    }
                    catch (Exception)
                    {
                        _aheadOfTimeOnRefreshAccessToken = 600;
                    }
                }
                return _aheadOfTimeOnRefreshAccessToken.Value;
            }
        }

        /// <summary>
        /// Serializes Refresh; _listLock guards swaps of AccessTokenList; _managerLock guards
        /// creation of the shared instance.
        /// </summary>
        private object _lockObject = new object();
        private readonly object _listLock = new object();
        private static readonly object _managerLock = new object();

        private WXMiniAccessTokenManager()
        {
        }

        /// <summary>
        /// Double-checked creation: only one thread inside the lock builds and starts a new
        /// manager.
        /// </summary>
        public static WXMiniAccessTokenManager GetManager()
        {
            if (_accessTokenManager == null || !_accessTokenManager._isRunning)
            {
                lock (_managerLock)
                {
                    if (_accessTokenManager == null || !_accessTokenManager._isRunning)
                    {
                        _accessTokenManager = new WXMiniAccessTokenManager();
                        _accessTokenManager.Start();
                    }
                }
            }
            return _accessTokenManager;
        }

        private static WXMiniAccessTokenManager _accessTokenManager = null;

        /// <summary>
        /// 从微信服务器，刷新AccessToken
        /// </summary>
        public void Refresh()
        {
            try
            {
                lock (_lockObject)
                {
                    // Taken before the fetch, so the expiry is counted from the start of the
                    // requests.
                    DateTime dt = DateTime.Now;
                    GetAllAccessToken();
                    if (AccessTokenList != null && AccessTokenList.Count > 0)
                    {
                        // All apps share the first entry's ExpiresIn.
                        _expireTime = dt.AddSeconds(AccessTokenList.First().Value.ExpiresIn);
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown, so the Manage loop keeps running and
                // retries on its next pass.
                Logger.GetRoot().Error("刷新微信小程序access token时出现错误。", ex);
            }
        }

        /// <summary>
        /// 停止AccessToken管理线程
        /// </summary>
        public static void Stop()
        {
            if (_accessTokenManager == null)
                return;
            Logger.GetRoot().Info("微信小程序access token管理员正在停止中......");
            // The Manage thread ends after its current 500 ms pass, and the next GetManager call
            // builds a new manager.
            _accessTokenManager._isRunning = false;
        }

        public WXAccessToken GetAccessToken(string appid)
        {
            // Read once, so a swap by another thread cannot change the dictionary between the
            // lookup and the return; a cached token is returned without checking its age.
            var list = AccessTokenList;
            WXAccessToken cached;
            if (list != null && list.TryGetValue(appid, out cached))
            {
                return cached;
            }
            else
                return UpdateAccessToken(appid);
        }

        /// <summary>
        /// Returns null for an appid not in AppList. The HTTP fetch runs outside the lock, and only
        /// the swap is locked. A failed response is still returned, but only a token with ErrCode 0
        /// and a non-empty Token is stored, under AppKey.
        /// </summary>
        public WXAccessToken UpdateAccessToken(string appid)
        {
            if (!WXMiniProgramUtil.AppList.ContainsKey(appid))
            {
                return null;
            }
            AppUserBase appUser = WXMiniProgramUtil.AppList[appid];
            var accessToken = GetAccessToken(appUser);
            lock (_listLock)
            {
                if (AccessTokenList == null)
                {
                    AccessTokenList = new Dictionary<string, WXAccessToken>();
                }
                if (accessToken != null && accessToken.ErrCode == 0 && !string.IsNullOrEmpty(accessToken.Token))
                {
                    // A copy is changed and then published, so readers holding the old reference
                    // are unaffected.
                    var list = new Dictionary<string, WXAccessToken>(AccessTokenList);
                    list[appUser.AppKey] = accessToken;
                    AccessTokenList = list;
                }
            }
            return accessToken;
        }

        private void Start()
        {
            if (AccessTokenList == null)
            {
                try
                {
                    // Fetch errors for single apps come back as null and do not throw, so this
                    // catch covers other failures, after which the manager does not run.
                    GetAllAccessToken();
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error("获取access token时出现错误，微信小程序的access_token管理员无法启动。", ex);
                    return;
                }
            }
            _isRunning = true;
            System.Threading.Thread thread = new System.Threading.Thread(Manage);
            thread.Start();
            Logger.GetRoot().Info("微信小程序的access_token管理员已启动。");
        }

        /// <summary>
        /// 管理AccessToken
        /// </summary>
        private void Manage()
        {
            while (_isRunning)
            {
                System.Threading.Thread.Sleep(500);
                // Refresh runs on an empty or missing cache, or once the time is within the lead
                // time of _expireTime.
                if (AccessTokenList == null
                    || AccessTokenList.Count == 0
                    || DateTime.Now >= _expireTime.AddSeconds(-1 * AheadOfTimeOnRefreshAccessToken))
                {
                    Refresh();
                }
            }

            Logger.GetRoot().Info("微信小程序的access_token管理员已停止。");
        }

        private void GetAllAccessToken()
        {
            // Tokens created at or after this moment are taken to be stored by UpdateAccessToken
            // during the rebuild.
            DateTime buildStart = DateTime.Now;
            Dictionary<string, WXAccessToken> accessTokenList = new Dictionary<string, WXAccessToken>();
            if (WXMiniProgramUtil.AppList.Count > 0)
            {
                Dictionary<string, AppUserBase>.ValueCollection values = null;
                lock (WXMiniProgramUtil.AppList)
                {
                    values = WXMiniProgramUtil.AppList.Values;
                }
                foreach (AppUserBase appUser in values)
                {
                    // Apps sharing an AppKey are fetched once.
                    if (accessTokenList.ContainsKey(appUser.AppKey))
                    {
                        continue;
                    }
                    var accessToken = GetAccessToken(appUser);
                    // Failed apps are left out, so an app whose fetch fails here loses its older
                    // cached token unless that token is newer than buildStart.
                    if (accessToken != null && accessToken.ErrCode == 0 && !string.IsNullOrEmpty(accessToken.Token))
                    {
                        accessTokenList.Add(appUser.AppKey, accessToken);
                    }
                }
            }
            lock (_listLock)
            {
                // Tokens stored by other callers while the list was being built are kept.
                if (AccessTokenList != null)
                {
                    foreach (var pair in AccessTokenList)
                    {
                        WXAccessToken fetched;
                        // Example: the build starts at 10:00:00 and fetches app A at 10:00:01,
                        // while UpdateAccessToken stores A at 10:00:03. The 10:00:03 token is
                        // newer, so it replaces the fetched one.
                        if (pair.Value != null && pair.Value.CTime >= buildStart
                            && (!accessTokenList.TryGetValue(pair.Key, out fetched) || fetched.CTime < pair.Value.CTime))
                        {
                            accessTokenList[pair.Key] = pair.Value;
                        }
                    }
                }
                AccessTokenList = accessTokenList;
            }
        }

        /// <summary>
        /// Returns null when the request throws or the body is empty. Otherwise it returns the
        /// deserialized token stamped with the current time in CTime, whatever its ErrCode; callers
        /// decide whether to keep it.
        /// </summary>
        private WXAccessToken GetAccessToken(AppUserBase appUser)
        {
            string url = "";
            HttpWebResponse response = null;
            WXAccessToken accessToken = new WXAccessToken();
            try
            {
                if (IsGetWxTokenFromSpecifiedService
                    && !string.IsNullOrEmpty(Address4GetWxToken))
                {
                    url = string.Format(Address4GetWxToken, appUser.AppKey, appUser.AppSecret);
                }
                else
                {
                    url = string.Format(TOKEN_URL, appUser.AppKey, appUser.AppSecret);
                }
                // Passes a timeout of 10000 to the helper.
                response = Util.HttpHelper.CreateGetHttpResponse(url, 10000, null, null);
            }
            catch (Exception ex)
            {
                // A request error is logged and no token is returned.
                Logger.GetRoot().Error(string.Format("获取微信小程序{0}的access token时出现错误。", appUser.AppKey), ex);
                return null;
            }
            string str = Util.HttpHelper.GetResponseString(response);
            // Only "***" is logged for a non-empty body, so the token itself is not written to the
            // log.
            Logger.GetRoot().Info(string.Format("获取微信小程序{0}的access token:{1}", appUser.AppKey, string.IsNullOrEmpty(str) ? "" : "***"));
            if (string.IsNullOrEmpty(str))
            {
                return null;
            }

            accessToken = Util.ObjectFactory.JsonDeserialize<WXAccessToken>(str);
            accessToken.CTime = DateTime.Now;
            return accessToken;
        }
    }
}
