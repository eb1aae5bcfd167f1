/*
 * Keeps one process-wide table of access tokens for the Obverel platform, one per app in
 * ObverelUtil.AppList, and refreshes them on a background thread. GetManager creates and starts
 * the single instance under a lock, and replaces it once it has stopped. Start fetches all tokens
 * once, then runs Manage, which checks every 500 ms and fetches again when the table is empty or
 * the shared expiry, less a configurable lead time, has been reached. GetAllAccessToken builds a
 * new table from per-app requests and swaps it in. Stop or Dispose clears the running flag so the
 * loop ends.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Newtonsoft.Json.Linq;
using tordenia.os.Util;


namespace tordenia.os.Custom.Obverel
{
    /// <summary>
    /// 与拱墅区智慧安防小区平台连接的client数据令牌管理器，用于管理一个连接中所需的数据令牌
    /// <para>数据令牌是一个旁路线程，会定时更新数据令牌/令牌，因而在使用之前先初始化旁路线程。</para>
    /// </summary>
    public class ObverelAccessTokenManager : IDisposable
    {
        /// <summary>
        ///连接中所需的数据令牌
        /// </summary>
        private Dictionary<string, ObverelAccessToken> accessTokenList;
        /// <summary>
        /// GetAllAccessToken fills a fresh dictionary and assigns it whole, so a reader holds
        /// either the earlier or the later table rather than one still being filled.
        /// </summary>
        public Dictionary<string, ObverelAccessToken> AccessTokenList
        {
            get { return accessTokenList; }
            set { accessTokenList = value; }
        }

        /// <summary>
        /// 提前更新的时间（秒）
        /// </summary>
        public int AheadOfTimeOnRefreshAccessToken
        {
            get
            {
                // The value is read from config key Obverel.AheadOfTimeOnRefreshAccessToken on
                // first access and then cached. A missing or non-numeric value falls back to 300
                // seconds; with 300 and an expiry of 12:00, Manage starts refreshing at 11:55.
                if (this._aheadOfTimeOnRefreshAccessToken == null)
                {
                    try
                    {
                        this._aheadOfTimeOnRefreshAccessToken = int.Parse(tordenia.os.Util.Config.Get("Obverel.AheadOfTimeOnRefreshAccessToken"));
                    }
                    catch (Exception)
                    {
                        this._aheadOfTimeOnRefreshAccessToken = 300;
                    }
                }

                return (int)this._aheadOfTimeOnRefreshAccessToken;
            }
        }


        /// <summary>
        /// 取得唯一的HzgsAccessTokenManager实例并启动该实例。
        /// </summary>
        /// <returns>初始化的HzgsAccessTokenManager实例</returns>
        public static ObverelAccessTokenManager GetManager()
        {
            lock (_lockManager)
            {
                // A manager whose flag was cleared, by Stop or by a failed first fetch, is
                // replaced here, so callers after a stop get a freshly started instance.
                if (_manager == null || !_manager._isRunning)
                {
                    _manager = new ObverelAccessTokenManager();
                    _manager.Start();
                }

                return _manager;
            }
        }


        /// <summary>
        /// 停止manager
        /// </summary>
        public static void Stop()
        {
            if (_manager == null)
            {
                return;
            }

            Logger.GetRoot().Info("拱墅区智慧安防小区平台的access token管理器正在停止中......");

            // Only the flag is cleared: the Manage thread sees it after its current sleep and
            // fetch, then ends, and the next GetManager builds a new manager.
            _manager._isRunning = false;
        }

        /// <summary>
        /// 取得指定应用的访问令牌
        /// </summary>
        /// <param name="appid">应用ID</param>
        /// <returns>访问令牌，不存在时返回null</returns>
        public ObverelAccessToken GetAccessToken(string appid)
        {
            // Returns null both before the first table is loaded and for an app id that the last
            // refresh did not obtain.
            if (AccessTokenList != null && AccessTokenList.ContainsKey(appid))
            {
                return AccessTokenList[appid];
            }

            return null;
        }

        /// <summary>
        /// 是否正在运行中
        /// </summary>
        private bool _isRunning = false;

        /// <summary>
        /// 令牌到期的时间
        /// </summary>
        private DateTime _expireTime = DateTime.Now;

        /// <summary>
        /// 提前更新的时间（秒）
        /// </summary>
        private int? _aheadOfTimeOnRefreshAccessToken = null;



        /// <summary>
        /// 构建一个未初始化的HzgsAccessTokenManager实例。
        /// </summary>
        private ObverelAccessTokenManager()
        {
        }


        /// <summary>
        /// 初始化数据令牌管理器
        /// </summary>
        private void Start()
        {
            if (_isRunning)
            {
                return;
            }

            _isRunning = true;

            // A failed first fetch clears the running flag, so the next GetManager call starts a
            // fresh manager and tries again.
            if (AccessTokenList == null)
            {
                try
                {
                    this.GetAllAccessToken();
                }
                catch (Exception e)
                {
                    Logger.GetRoot().Error("获取access token时出现错误，拱墅区智慧安防小区平台的access token管理器无法启动。", e);
                    _isRunning = false;
                    return;
                }
            }

            // A new Thread is a foreground thread by default, so this loop keeps running until
            // Stop clears the flag.
            Thread t = new Thread(new ThreadStart(this.Manage));
            t.Start();

            Logger.GetRoot().Info("拱墅区智慧安防小区平台的access token管理器已启动。");
        }

        /// <summary>
        /// 管理连接中的数据令牌
        /// </summary>
        private void Manage()
        {
            while (_isRunning)
            {
                // The half-second sleep sets how often the expiry is checked and, while requests
                // keep failing, how often the platform is asked again.
                Thread.Sleep(500);

                // An empty table counts as due, so when AppList is empty or every request fails
                // the fetch repeats on each pass. Otherwise the refresh begins
                // AheadOfTimeOnRefreshAccessToken seconds before _expireTime.
                if ((AccessTokenList == null || AccessTokenList.Count == 0) || DateTime.Now >= _expireTime.AddSeconds(-(AheadOfTimeOnRefreshAccessToken)))
                {
                    try
                    {
                        this.GetAllAccessToken();
                    }
                    catch (Exception e)
                    {
                        // The error is logged and the loop keeps running, and the previous table
                        // stays in place until a later pass succeeds.
                        Logger.GetRoot().Error("刷新拱墅区智慧安防小区平台的access token时出现错误。", e);
                    }
                }
            }

            Logger.GetRoot().Info("拱墅区智慧安防小区平台的access token管理器已停止。");
        }

        /// <summary>
        /// 从拱墅区智慧安防小区平台取得连接中需要的全部数据 access token
        /// </summary>
        private void GetAllAccessToken()
        {
            Dictionary<string, ObverelAccessToken> dicAccessToken = new Dictionary<string, ObverelAccessToken>();
            // The old table is captured first so that an app whose new request fails can keep its
            // token while the old expiry has not passed.
            Dictionary<string, ObverelAccessToken> oldList = AccessTokenList;
            bool keptOld = false;
            DateTime now;

            // The requests run while holding the lock on AppList. If AppList is empty, the table
            // becomes empty and _expireTime is left as it was.
            lock (ObverelUtil.AppList)
            {
                if (ObverelUtil.AppList.Count > 0)
                {
                    now = DateTime.Now;

                    foreach (ObverelAppInfo appUser in ObverelUtil.AppList.Values)
                    {
                        // Several entries may share an AppID; only the first one is requested.
                        if (dicAccessToken.ContainsKey(appUser.AppID))
                        {
                            continue;
                        }

                        ObverelAccessToken accessToken = this.GetAccessToken(appUser);
                        if (accessToken != null && !string.IsNullOrEmpty(accessToken.Token))
                        {
                            dicAccessToken.Add(appUser.AppID, accessToken);
                        }
                        else if (oldList != null && now < _expireTime && oldList.ContainsKey(appUser.AppID))
                        {
                            // Example: expiry 12:00, refresh at 11:55, and app A's request fails.
                            // A keeps its old token, keptOld is set and the expiry does not move,
                            // so each pass retries until all apps succeed or 12:00 passes; after
                            // that A is dropped from the table.
                            dicAccessToken.Add(appUser.AppID, oldList[appUser.AppID]);
                            keptOld = true;
                        }
                    }

                    // 更新令牌的到期时间
                    if (dicAccessToken.Count > 0)
                    {
                        // Expiry is taken as two hours after the request started, not read from
                        // the response; it moves only if at least one token was obtained and no
                        // still-valid old token had to be kept.
                        if (!keptOld)
                        {
                            _expireTime = now.AddHours(2);
                        }
                    }
                }
            }

            // 更新访问令牌表
            AccessTokenList = dicAccessToken;
        }


        /// <summary>
        /// 从拱墅区智慧安防小区平台取个某个指定的数据的数据访问令牌
        /// </summary>
        /// <param name="appUser">应用信息</param>
        /// <returns>数据列访问令牌</returns>
        private ObverelAccessToken GetAccessToken(ObverelAppInfo appUser)
        {
            // The token endpoint path is joined onto the configured platform address.
            string url = HttpHelper.CombinePath(ObverelConfig.Address, "/uip-wgateway/api/auth/getToken");

            JObject jReq = new JObject();
            jReq["appkey"] = appUser.AppID;

            ObverelAccessToken accessToken = null;

            try
            {
                // The logged body shows the appkey; the request itself is made by
                // ObverelUtil.RequestToken with the app's details.
                Logger.GetRoot().Info(string.Format("准备在拱墅区智慧安防小区平台中获取access token：{0}\r\n{1}", url, jReq.ToString(Newtonsoft.Json.Formatting.None)));
                string accessTokenString = ObverelUtil.RequestToken(url, appUser);
                if (string.IsNullOrEmpty(accessTokenString))
                {
                    Logger.GetRoot().Error("无应答内容。");
                    return null;
                }

                Logger.GetRoot().Info("已收到拱墅区智慧安防小区平台的access token应答。");

                JObject jsonAccessToken = JObject.Parse(accessTokenString);

                // A reply without a token or sm4key field throws here and is caught below, so that
                // app gets null, the same as with an empty token.
                if (jsonAccessToken["token"].ToString() != "")
                {
                    accessToken = new ObverelAccessToken();
                    accessToken.AppID = appUser.AppID;
                    accessToken.Token = jsonAccessToken["token"].ToString();
                    accessToken.SM4Key = jsonAccessToken["sm4key"].ToString();

                }
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error("获取拱墅区智慧安防小区平台的access token时出现错误。", e);
            }

            // Returns null on any failure, which GetAllAccessToken treats as a failed app.
            return accessToken;
        }


        #region IDisposable 成员

        /// <summary>
        /// Stop acts on the shared instance, so disposing any manager object stops the current
        /// singleton.
        /// </summary>
        public void Dispose()
        {
            Stop();
        }

        #endregion


        /// <summary>
        /// 用于解决Manager唯一的实例。
        /// </summary>
        private static ObverelAccessTokenManager _manager = null;


        /// <summary>
        /// 用于在多线程条件下初始化Manager
        /// </summary>
        private static object _lockManager = new object();


    }
}
