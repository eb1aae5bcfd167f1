/*
 * Keeps a shared set of login tokens for the Bralatro service, keyed by app id, and refreshes it
 * in the background. GetManager creates and starts the singleton under a lock. Start fetches the
 * tokens once and then launches two threads: Manage renews all tokens when the list is empty or
 * the expiry minus the lead time has passed, and UpdateAccessTokenToCACenter pushes the first
 * token to CaCenter every 10 seconds. Both loops run while _isRunning is true, so Stop ends them
 * after their current sleep.
 */
using tordenia.os.Util;
using System;
using System.Collections.Generic;
using System.Threading;

namespace tordenia.os.Custom.Bralatro
{
    /// <summary>
    /// 管理器：令牌访问
    /// </summary>
    public class BralatroAccessTokenManager : IDisposable
    {

        /// <summary>
        /// 令牌访问列表(key是appID，Value是令牌访问对象)
        /// </summary>
        public Dictionary<string, BralatroAccessToken> AccessTokenList { get; set; }

        private static BralatroAccessTokenManager _manager = null;
        private static object _lockManager = new object();

        private bool _isRunning = false;
        /// <summary>
        /// Starts at construction time, so until the first successful fetch the refresh condition
        /// already holds; GetAllAccessToken moves it six hours past the start of a successful
        /// round.
        /// </summary>
        private DateTime _expireTime = DateTime.Now;
        private int? _aheadOfTimeOnRefreshAccessToken = null;


        /// <summary>
        /// token提前刷新时长，单位：秒
        /// </summary>
        public int AheadOfTimeOnRefreshAccessToken
        {
            get
            {
                if (_aheadOfTimeOnRefreshAccessToken == null)
                {
                    try
                    {
                        // A missing or non-numeric setting throws and falls back to 120 below;
                        // either value is cached, so later config changes are not seen by this
                        // instance.
                        _aheadOfTimeOnRefreshAccessToken = int.Parse(Config.Get("Bralatro.AheadOfTimeOnRefreshAccessToken"));
                    }
                    catch (Exception)
                    {
                        _aheadOfTimeOnRefreshAccessToken = 120;
                    }
                }
                return _aheadOfTimeOnRefreshAccessToken.Value;
            }
        }


        /// <summary>
        /// 获取令牌访问管理器
        /// </summary>
        /// <returns>令牌访问管理器</returns>
        public static BralatroAccessTokenManager GetManager()
        {
            lock (_lockManager)
            {
                if (_manager == null || !_manager._isRunning)
                {
                    _manager = new BralatroAccessTokenManager();
                    _manager.Start();
                }
                return _manager;
            }
        }

        /// <summary>
        /// 停止令牌访问管理器
        /// </summary>
        public static void Stop()
        {
            if (_manager == null)
            {
                return;
            }
            Logger.GetRoot().Info("通停通付平台的token管理器正在停止中......");
            _manager._isRunning = false;
            _manager = null;
        }

        /// <summary>
        /// 获取一个令牌访问对象
        /// </summary>
        /// <returns>令牌访问对象</returns>
        public BralatroAccessToken GetAccessToken()
        {
            if (AccessTokenList != null && AccessTokenList.Count > 0)
            {
                // Returns the first entry in dictionary enumeration order, so with several apps
                // the chosen token is not tied to any particular app id.
                foreach (var key in AccessTokenList.Keys)
                {
                    return AccessTokenList[key];
                }
            }
            return null;
        }

        /// <summary>
        /// 获取一个令牌访问对象
        /// </summary>
        /// <returns>令牌访问对象</returns>
        public BralatroAccessToken GetAccessToken(string account)
        {
            if (AccessTokenList != null && AccessTokenList.ContainsKey(account))
            {
                return AccessTokenList[account];
            }
            return null;
        }

        /// <summary>
        /// 私有构造函数
        /// </summary>
        private BralatroAccessTokenManager()
        {
        }

        /// <summary>
        /// 启动
        /// </summary>
        private void Start()
        {
            if (_isRunning)
            {
                return;
            }
            _isRunning = true;
            // Fetches synchronously before the threads start; a failure is only logged, and Manage
            // retries because the list is still null.
            if (AccessTokenList == null)
            {
                try
                {
                    GetAllAccessToken();
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error("获取token时出现错误。", ex);
                }
            }

            var thread = new Thread(Manage);
            thread.Start();
            thread = new Thread(UpdateAccessTokenToCACenter);
            thread.Start();
            Logger.GetRoot().Info("通停通付平台的token管理器已启动。");
        }

        /// <summary>
        /// 管理操作
        /// </summary>
        private void Manage()
        {
            while (_isRunning)
            {
                Thread.Sleep(500);
                // Example: with the default 120 s lead and a round started at time T, _expireTime
                // is T+6h, and a new round begins on the first poll at or after T+5h58m. While no
                // token is held, rounds repeat every half second.
                if (AccessTokenList == null || AccessTokenList.Count == 0 || DateTime.Now >= _expireTime.AddSeconds(-AheadOfTimeOnRefreshAccessToken))
                {
                    try
                    {
                        GetAllAccessToken();
                    }
                    catch (Exception ex)
                    {
                        Logger.GetRoot().Error("刷新通停通付平台的token时出现错误。", ex);
                    }
                }
            }
            Logger.GetRoot().Info("通停通付平台的token管理器已停止。");
        }

        /// <summary>
        /// 更新Token到 车安通私有云基础数据服务中
        /// </summary>
        private void UpdateAccessTokenToCACenter()
        {
            while (_isRunning)
            {
                Thread.Sleep(10000);
                if (AccessTokenList != null && AccessTokenList.Count > 0)
                {
                    try
                    {
                        // Sends only the first token via GetAccessToken(); failures are logged as
                        // warnings and retried on the next 10 second cycle.
                        Util.CaCenter.CaCenterUtil.UpdateToken(Util.CaCenter.CaCenterUtil.ServerAddress, Util.CaCenter.CaCenterUtil.PrivateKey, GetAccessToken().Token);
                    }
                    catch (Exception ex)
                    {
                        Logger.GetRoot().Warn("无法更新基础数据服务中的token", ex);
                    }
                }
            }
        }

        /// <summary>
        /// 获取所有token
        /// </summary>
        private void GetAllAccessToken()
        {
            // Builds a fresh dictionary and swaps it in at the end, so readers see either the old
            // list or the complete new one.
            var newAccessTokenList = new Dictionary<string, BralatroAccessToken>();
            var service = ObjectFactory.GetService<BralatroService>();
            // Holds the shared app list lock for the whole round, including the network logins, so
            // other code locking AppList waits.
            lock (BralatroUtil.AppList)
            {
                if (BralatroUtil.AppList.Count > 0)
                {
                    DateTime date = DateTime.Now;
                    foreach(var item in BralatroUtil.AppList.Values)
                    {
                        if (newAccessTokenList.ContainsKey(item.AppID))
                        {
                            continue;
                        }
                        var response = service.Login(BralatroConfig.AppKey, BralatroConfig.AppSecret, new BralatroLoginRequest(item.AppID, item.Password));
                        if (response.ErrCode != 0)
                        {
                            // One failed login aborts the whole round before the swap, so
                            // AccessTokenList keeps its previous tokens and _expireTime is
                            // unchanged.
                            throw new Exception(response.ErrMsg);
                        }
                        var result = response.Data2 as BralatroAccessToken;
                        // Responses without a token are skipped; if every app is skipped, the list
                        // becomes empty and Manage retries on its next poll.
                        if (result != null && !string.IsNullOrEmpty(result.Token))
                        {
                            newAccessTokenList.Add(item.AppID, result);
                        }
                    }
                    //更新有效时间
                    if (newAccessTokenList.Count > 0)
                    {
                        _expireTime = date.AddHours(6); ///令牌返回的时间有效期是6个小时
                    }
                }
            }
            AccessTokenList = newAccessTokenList;
        }

        public void Dispose()
        {
            Stop();
        }

    }
}
