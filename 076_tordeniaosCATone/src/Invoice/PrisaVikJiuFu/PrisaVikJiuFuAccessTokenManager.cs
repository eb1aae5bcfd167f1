/*
 * Keeps a cached access token for each app of the PrisaVikJiuFu e-invoice platform and refreshes
 * them in the background. GetManager creates one shared manager under a static lock. Start loads
 * tokens for the apps in PrisaVikJiuFuUtil.AppList and starts a thread running Manage, which polls
 * every half second and calls Refresh once the shared expiry time, less the lead time, is reached.
 * Stop only clears the running flag; the loop then ends, and the next GetManager builds a new
 * manager. Callers read tokens through GetAccessToken(string), which fetches a single app's token
 * on a cache miss.
 */
using tordenia.os.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace tordenia.os.CATone.Invoice.PrisaVikJiuFu
{
    public class PrisaVikJiuFuAccessTokenManager
    {
        private bool _isRunning = false;
        /// <summary>
        /// Starts at construction time, so the first check in Manage, made after its initial wait,
        /// is already past the threshold and triggers a refresh.
        /// </summary>
        private DateTime _expireTime = DateTime.Now;

        private int? _aheadOfTimeOnRefreshAccessToken = null;
        public int AheadOfTimeOnRefreshAccessToken
        {
            get
            {
                // Read from config once and then cached. The default of 60 is set before parsing,
                // so a missing or unparsable value leaves 60 seconds.
                if (_aheadOfTimeOnRefreshAccessToken == null)
                {
                    _aheadOfTimeOnRefreshAccessToken = 60;
                    try
                    {
                        // 默认刷新access_token的提前时间
                        if (!string.IsNullOrEmpty(Config.Get("PrisaVikJiuFu.einvoice.AheadOfTimeOnRefreshAccessToken")))
                        {
                            _aheadOfTimeOnRefreshAccessToken = int.Parse(Config.Get("PrisaVikJiuFu.einvoice.AheadOfTimeOnRefreshAccessToken")); 
                        }
                    }
                    catch (Exception) { }
                }
                return (int)_aheadOfTimeOnRefreshAccessToken;
            }
        }
        /// <summary>
        /// 当前百望九赋服务平台access token集合
        /// </summary>
        public Dictionary<string, PrisaVikJiuFuAccessToken> AccessTokenList { get; set; }

        /// <summary>
        /// 线程锁对象
        /// </summary>
        private object _lockObject = new object();

        /// <summary>
        /// 管理器创建锁对象
        /// </summary>
        private static readonly object _managerLock = new object();

        #region 百望九赋服务平台上下线管理
        /// <summary>
        /// 获取百望九赋服务平台access_token管理器，如果没有则启动
        /// </summary>
        /// <returns>百望九赋服务平台access_token管理器</returns>
        public static PrisaVikJiuFuAccessTokenManager GetManager()
        {
            // The check and creation run under a static lock, so only one caller at a time can
            // create and start a manager.
            lock (_managerLock)
            {
                // A manager whose Start failed never set _isRunning, so the next call replaces it
                // and tries again.
                if (_manager == null || !_manager._isRunning)
                {
                    _manager = new PrisaVikJiuFuAccessTokenManager();
                    _manager.Start();
                }
                return _manager;
            }
        }

        /// <summary>
        /// 刷新百望九赋服务平台access token管理器
        /// </summary>
        public void Refresh()
        {
            try
            {
                lock (_lockObject)
                {
                    // The time is taken before the tokens are fetched, so the expiry is measured
                    // from the start of the request. Only the first token's ExpiresIn sets the
                    // shared expiry: with 7200 s and the default lead of 60 s, Manage refreshes
                    // about 7140 s after this time. If no token was fetched, _expireTime stays as
                    // it was, and the empty list makes Manage call Refresh on every poll.
                    DateTime time = DateTime.Now;
                    GetAllAccessToken();
                    if (AccessTokenList != null && AccessTokenList.Count > 0)
                    {
                        _expireTime = time.AddSeconds(AccessTokenList.First().Value.ExpiresIn);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("刷新access token时出现错误。", ex);
            }
        }

        /// <summary>
        /// 停止百望九赋服务平台access_token管理器
        /// </summary>
        public static void Stop()
        {
            if (_manager == null)
                return;
            Logger.GetRoot().Info("百望九赋服务平台access_token管理器正在停止中......");
            // The thread sees the cleared flag within one 500 ms poll and exits. The instance
            // stays in _manager, but GetManager replaces it because it is no longer running.
            _manager._isRunning = false;
        }

        /// <summary>
        /// 百望九赋服务平台access token管理器
        /// </summary>
        private static PrisaVikJiuFuAccessTokenManager _manager = null;

        /// <summary>
        /// 防止初始化
        /// </summary>
        private PrisaVikJiuFuAccessTokenManager()
        {

        }

        /// <summary>
        /// 启动百望九赋服务平台access_token管理器
        /// </summary>
        private void Start()
        {
            // Tokens are fetched here only when none are cached yet. If the fetch throws, Start
            // returns with _isRunning still false and no thread started.
            if (this.AccessTokenList == null)
            {
                try
                {
                    GetAllAccessToken();
                }
                catch (Exception e)
                {
                    Logger.GetRoot().Error("获取access token时出现错误，百望九赋服务平台的access_token管理器无法启动。", e);
                    return;
                }
            }
            this._isRunning = true;
            // 启动线程管理access token
            Thread thread = new Thread(Manage); // 线程对象
            thread.Start();
            Logger.GetRoot().Info("百望九赋服务平台的access_token管理器已启动。");
        }

        /// <summary>
        /// 管理access token(线程看守)
        /// </summary>
        private void Manage()
        {
            // 线程体
            Thread.Sleep(this.AheadOfTimeOnRefreshAccessToken * 1000);
            while (this._isRunning)
            {
                // 控制判断频率
                Thread.Sleep(500);
                // 时间达到expire前设定时间，则刷新access token
                if (this.AccessTokenList == null || this.AccessTokenList.Count == 0 || DateTime.Now >= _expireTime.AddSeconds(-this.AheadOfTimeOnRefreshAccessToken))
                {
                    this.Refresh();
                }
            }
            Logger.GetRoot().Info("百望九赋服务平台的access_token管理器已停止。");
        }
        #endregion

        /// <summary>
        /// 获取所有access token
        /// </summary>
        private void GetAllAccessToken()
        {
            // A new dictionary is filled and then swapped in as a whole, so a reader sees either
            // the old set or the new one. AppList is locked while it is iterated. Apps that share
            // an AppKey are fetched once, and failed tokens (null or Code not 0) are left out.
            Dictionary<string, PrisaVikJiuFuAccessToken> tList = new Dictionary<string, PrisaVikJiuFuAccessToken>();
            PrisaVikJiuFuAccessToken token = null;
            lock (PrisaVikJiuFuUtil.AppList)
            {
                if (PrisaVikJiuFuUtil.AppList.Count > 0)
                {
                    foreach (AppUserInfo appUser in PrisaVikJiuFuUtil.AppList.Values)
                    {
                        if (tList.ContainsKey(appUser.AppKey))
                        {
                            continue;
                        }
                        token = GetAccessToken(appUser);
                        if (token != null && token.Code == 0)
                        {// 只有获取成功的进行缓存
                            tList.Add(appUser.AppKey, token);
                        }
                    }
                }
            }
            this.AccessTokenList = tList;
        }

        /// <summary>
        /// 发起access token请求
        /// </summary>
        /// <returns>access token</returns>
        private PrisaVikJiuFuAccessToken GetAccessToken(AppUserInfo appUser)
        {
            PrisaVikJiuFuAccessToken ret = null;
            try
            {
                //取得WebService服务器。
                PrisaVikJiuFuService einvoiceService = ObjectFactory.GetService<PrisaVikJiuFuService>();
            }
            catch (Exception ex)
            {
                // Errors are logged and null is returned, which both callers treat as a failed
                // fetch.
                Logger.GetRoot().Error("获取百望九赋服务平台的access token时出现错误。", ex);
            }
            return ret;
        }

        /// <summary>
        /// 获取access_token
        /// </summary>
        /// <returns>access_token</returns>
        public PrisaVikJiuFuAccessToken GetAccessToken(string keycode)
        {
            // A cache hit returns the stored token; a miss fetches only this app's token.
            if (this.AccessTokenList != null && this.AccessTokenList.ContainsKey(keycode))
            {
                return this.AccessTokenList[keycode];
            }
            else
                return UpdateAccessToken(keycode);
        }

        /// <summary>
        /// 更新access token
        /// </summary>
        public PrisaVikJiuFuAccessToken UpdateAccessToken(string keycode)
        {
            // An unknown keycode gets null. The token is cached under the app's AppKey, not under
            // keycode, and only when Code is 0, but a failed token is still returned to the
            // caller.
            if (!PrisaVikJiuFuUtil.AppList.ContainsKey(keycode))
            {
                return null;
            }
            AppUserInfo appUser = PrisaVikJiuFuUtil.AppList[keycode];
            PrisaVikJiuFuAccessToken token = GetAccessToken(appUser);
            if (this.AccessTokenList == null)
            {
                this.AccessTokenList = new Dictionary<string, PrisaVikJiuFuAccessToken>();
            }
            if (token != null && token.Code == 0)
            {// 只有获取成功的进行缓存
                lock (this.AccessTokenList)
                {
                    if (this.AccessTokenList.ContainsKey(appUser.AppKey))
                        this.AccessTokenList[appUser.AppKey] = token;
                    else
                        this.AccessTokenList.Add(appUser.AppKey, token);
                }
            }
            return token;
        }
    }
}
