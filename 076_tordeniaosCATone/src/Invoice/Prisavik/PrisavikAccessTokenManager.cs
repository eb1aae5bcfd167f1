/*
 * Keeps access tokens for every Prisavik app user in PrisavikUtil.AppList, keyed by AppKey, and
 * renews them before they expire. GetManager returns a shared instance and builds and starts a new
 * one whenever none exists or the current one has stopped. Start loads all tokens and launches a
 * polling thread that calls Refresh shortly before the recorded expiry. Refresh rebuilds the whole
 * dictionary under _lockObject and takes the expiry from the first token. GetAccessToken serves
 * cached tokens and falls back to UpdateAccessToken to fetch and cache a single user's token. Stop
 * only clears the running flag, so the polling thread ends on its next pass.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Threading;
using tordenia.os.Util;
using tordenia.os.Park;
using tordenia.os.Park.Invoice;

namespace tordenia.os.CATone.Invoice.Prisavik
{
    /// <summary>
    /// 百旺服务平台access_token管理器
    /// </summary>
    public class PrisavikAccessTokenManager
    {
        #region Property
        /// <summary>
        /// 获取或设置用户组的access token列表，键：AppKey
        /// </summary>
        public Dictionary<string, PrisavikAccessToken> AccessTokenList
        {
            get;
            set;
        }

        /// <summary>
        /// 获取需提前刷新access token的秒数
        /// </summary>
        public int AheadOfTimeOnRefreshAccessToken
        {
            get
            {
                // Read once and cached. The 60-second default is set before parsing, so a missing
                // or unparsable setting keeps 60.
                if (!_aheadOfTimeOnRefreshAccessToken.HasValue)
                {
                    _aheadOfTimeOnRefreshAccessToken = 60;
                    try
                    {
                        if (!String.IsNullOrEmpty(Config.Get("prisavik.einvoice.AheadOfTimeOnRefreshAccessToken")))
                        {
                            _aheadOfTimeOnRefreshAccessToken = Int32.Parse(Config.Get("prisavik.einvoice.AheadOfTimeOnRefreshAccessToken"));
                        }
                    }
                    catch(Exception)
                    { }
                }
                return _aheadOfTimeOnRefreshAccessToken.Value;
            }
        }
        #endregion

        #region Member Variable
        /// <summary>
        /// Set only after Start has loaded tokens; GetManager treats false as a reason to build a
        /// fresh manager.
        /// </summary>
        private bool _isRunning = false;
        /// <summary>
        /// Starts at creation time, so the first check after the initial wait already finds the
        /// tokens due and refreshes them.
        /// </summary>
        private DateTime _expireTime = System.DateTime.Now;
        private int? _aheadOfTimeOnRefreshAccessToken = null;
        #endregion

        #region Constructor


        private PrisavikAccessTokenManager()
        { }
        #endregion

        #region Method
        /// <summary>
        /// 启动access token管理器
        /// </summary>
        private void Start()
        {
            // Always null on a freshly built manager, so Start does the first full load. If that
            // throws, Start returns with _isRunning false and no thread, and the next GetManager
            // call tries again with a new instance.
            if (AccessTokenList == null)
            {
                try
                {
                    GetAllAccessToken();
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error("获取access token时出现错误，百旺服务平台的access_token管理器无法启动。", ex);
                    return;
                }
            }
            _isRunning = true;
            // A foreground thread, so it keeps the process alive until Stop ends its loop.
            Thread managerThread = new Thread(Manage);
            managerThread.Start();
            Logger.GetRoot().Info("百旺服务平台的access_token管理器已启动。");
        }

        /// <summary>
        /// 管理
        /// </summary>
        private void Manage()
        {
            // Waits AheadOfTimeOnRefreshAccessToken seconds, 60 by default, before the first
            // check, since Start has just loaded the tokens.
            System.Threading.Thread.Sleep(AheadOfTimeOnRefreshAccessToken * 1000);
            while (_isRunning)
            {
                Thread.Sleep(500);
                // Checks every 500 ms. A missing or empty list forces a refresh on each pass;
                // otherwise it refreshes once the time falls within the lead of expiry. With
                // ExpiresIn 7200 and a 60-second lead, tokens fetched at T are renewed from T+7140
                // s.
                if (AccessTokenList == null ||
                    AccessTokenList.Count == 0 ||
                    System.DateTime.Now >= _expireTime.AddSeconds(-AheadOfTimeOnRefreshAccessToken))
                {
                    Refresh();
                }
            }
            Logger.GetRoot().Info("百旺服务平台的access_token管理器已停止。");
        }

        /// <summary>
        /// 刷新access token
        /// </summary>
        public void Refresh()
        {
            try
            {
                lock (_lockObject)
                {
                    // Expiry is measured from before the requests, so it lands early rather than
                    // late; only the first entry's ExpiresIn is used for all users.
                    DateTime startTime = DateTime.Now;
                    GetAllAccessToken();
                    if (AccessTokenList != null && AccessTokenList.Count > 0)
                    {
                        _expireTime = startTime.AddSeconds(AccessTokenList.First().Value.ExpiresIn);
                        Logger.GetRoot().Info(String.Format("下一次刷新access token的时间大概在：{0}", DateUtil.Format(_expireTime)));
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged; the old expiry stays, so Manage tries again on its next
                // pass.
                Logger.GetRoot().Error("刷新access token时出现错误。", ex);
            }
            
        }

        private object _lockObject = new object();

        private static readonly object _managerLock = new object();

        /// <summary>
        /// 获取所有用户的access token
        /// </summary>
        private void GetAllAccessToken()
        {
            // Builds a new dictionary and swaps it in at the end, so readers see either the old
            // set or the new one. Users whose request failed or whose ErrCode is not "success" are
            // left out, and a repeated AppKey is fetched only once.
            Dictionary<string, PrisavikAccessToken> accessTokenList =
                    new Dictionary<string, PrisavikAccessToken>();
            // Holds the shared app list's lock for the whole loop, including every token request
            // made inside it.
            lock (PrisavikUtil.AppList)
            {
                if (PrisavikUtil.AppList.Count > 0)
                {
                    PrisavikAccessToken token;
                    foreach (AppUserInfo appUser in PrisavikUtil.AppList.Values)
                    {
                        if (accessTokenList.ContainsKey(appUser.AppKey))
                        {
                            continue;
                        }
                        token = GetAccessToken(appUser);
                        if (token != null && token.ErrCode.ToLower() == "success")
                        {
                            accessTokenList.Add(appUser.AppKey, token);
                        }
                    }
                }
            }
            this.AccessTokenList = accessTokenList;
        }

        /// <summary>
        /// 获取access token
        /// </summary>
        /// <param name="appUser">百旺服务平台用户信息</param>
        /// <returns>access token</returns>
        private PrisavikAccessToken GetAccessToken(AppUserInfo appUser)
        {
            PrisavikAccessToken result = null;
            try
            {
                // Any exception from the service is logged and turned into a null result, which
                // callers treat as no token.
                PrisavikService service = ObjectFactory.GetService<PrisavikService>();
                result = service.GetAccessToken(appUser.AppKey, appUser.AppSecret) as PrisavikAccessToken;
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("获取百旺服务平台的access token时出现错误。", ex);
            }
            return result;
        }


        /// <summary>
        /// 获取指定的百旺服务平台用户的access token
        /// </summary>
        /// <param name="appid">百旺服务平台用户Key</param>
        /// <returns>access token</returns>
        public PrisavikAccessToken GetAccessToken(string appid)
        {
            lock (_lockObject)
            {
                // Only the lookup holds the lock; on a miss the token is fetched outside it.
                if (AccessTokenList != null && AccessTokenList.ContainsKey(appid))
                {
                    return AccessTokenList[appid];
                }
            }
            return UpdateAccessToken(appid);
        }

        /// <summary>
        /// 更新指定的百旺服务平台用户的access token
        /// </summary>
        /// <param name="appid">百旺服务平台用户Key</param>
        /// <returns>access token</returns>
        public PrisavikAccessToken UpdateAccessToken(string appid)
        {
            // An unknown id returns null without any request.
            if (!PrisavikUtil.AppList.ContainsKey(appid))
            {
                return null;
            }
            Logger.GetRoot().Info(String.Format("正在更新指定用户[{0}]的百旺服务平台的access token...", appid));
            AppUserInfo appUser = PrisavikUtil.AppList[appid];
            PrisavikAccessToken token = GetAccessToken(appUser);
            lock (_lockObject)
            {
                if (AccessTokenList == null)
                { 
                    AccessTokenList = new Dictionary<string, PrisavikAccessToken>();
                }
                // The token is returned even when it is not successful, but only a "success" token
                // is cached, replacing any older one for the same AppKey.
                if (token != null &&
                    token.ErrCode.ToLower() == "success")
                {
                    if (AccessTokenList.ContainsKey(appUser.AppKey))
                    {
                        AccessTokenList[appUser.AppKey] = token;
                    }
                    else
                    {
                        AccessTokenList.Add(appUser.AppKey, token);
                    }
                }
            }
            return token;
        }

        /// <summary>
        /// 获取百旺服务平台access token管理器
        /// </summary>
        /// <returns>百旺服务平台access token管理器</returns>
        public static PrisavikAccessTokenManager GetManager()
        {
            lock (_managerLock)
            {
                // The lock stops two callers from starting two managers at once; after Stop, the
                // next call replaces the stopped instance rather than restarting it.
                if (_manager == null || !_manager._isRunning)
                {
                    _manager = new PrisavikAccessTokenManager();
                    _manager.Start();
                }
                return _manager;
            }
        }

        /// <summary>
        /// 停止服务
        /// </summary>
        public static void Stop()
        {
            if (_manager == null)
            {
                return;
            }
            Logger.GetRoot().Info("百旺服务平台access_token管理器正在停止中......");
            // The polling loop sees the flag within about 500 ms and exits; _manager keeps the
            // stopped instance until GetManager replaces it.
            _manager._isRunning = false;
        }
        #endregion

        #region Singleton
        private static PrisavikAccessTokenManager _manager = null;
        #endregion
    }
}
