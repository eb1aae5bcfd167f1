/*
 * Caches access tokens keyed by app key for the apps in TCISUtil.AppList and keeps them fresh on a
 * background thread. GetManager lazily builds the single instance and calls Start, which loads
 * every token once and, only if that does not throw, marks the manager running and launches
 * Manage. Manage polls every 500 ms and calls Refresh when the cache is empty or the expiry is
 * within the lead time. GetAccessToken reads the cache under _tokenListLock and on a miss falls
 * back to UpdateAccessToken, which fetches a single token and merges it in. Stop only clears the
 * running flag, and the next GetManager call builds a fresh instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using tordenia.os.Util;

namespace tordenia.os.CATone.Invoice.TCIS
{
    public class TCISAccessTokenManager
    {
        /// <summary>
        /// 获取单例
        /// </summary>
        /// <returns></returns>
        public static TCISAccessTokenManager GetManager()
        {
            // The check is repeated inside the lock so that two threads racing here create only
            // one instance. A manager that was stopped, or whose Start failed, is also replaced on
            // the next call.
            if (_manager == null || !_manager._isRunning)
            {
                lock (_managerLock)
                {
                    if (_manager == null || !_manager._isRunning)
                    {
                        _manager = new TCISAccessTokenManager();
                        _manager.Start();
                    }
                }
            }
            return _manager;

        }

        /// <summary>
        /// AccessToken列表
        /// </summary>
        private Dictionary<string, TCISAccessToken> accessTokenList;

        public Dictionary<string, TCISAccessToken> AccessTokenList
        {
            get { return accessTokenList; }
            set { accessTokenList = value; }
        }

        private bool _isRunning = false;

        /// <summary>
        /// 失効时间
        /// </summary>
        private DateTime _expireTime = DateTime.Now;

        /// <summary>
        /// Stays null until the property is first read, then holds the resolved lead time in
        /// seconds.
        /// </summary>
        private int? _aheadOfTimeOnRefreshAccessToken = null;

        /// <summary>
        /// 在AccessToken失效之前刷新
        /// </summary>
        public int AheadOfTimeOnRefreshAccessToken
        {
            get
            {
                if (!_aheadOfTimeOnRefreshAccessToken.HasValue)
                {
                    // 60 seconds is assigned before the config is parsed, so a missing, empty or
                    // non-numeric setting leaves 60. For example "120" gives 120, while "abc"
                    // throws inside the try and the value stays 60.
                    _aheadOfTimeOnRefreshAccessToken = 60;
                    try
                    {
                        if (!string.IsNullOrEmpty(Config.Get("tcis.einvoice.AheadOfTimeOnRefreshAccessToken")))
                        {
                            _aheadOfTimeOnRefreshAccessToken = int.Parse(Config.Get("tcis.einvoice.AheadOfTimeOnRefreshAccessToken"));
                        }
                    }
                    catch (Exception)
                    {

                    }
                }
                return _aheadOfTimeOnRefreshAccessToken.Value;

            }
        }

        /// <summary>
        /// 锁
        /// </summary>
        private object _lockObject = new object();

        /// <summary>
        /// AccessToken列表的锁
        /// </summary>
        private readonly object _tokenListLock = new object();

        private TCISAccessTokenManager()
        {

        }

        /// <summary>
        /// 启动AccessToken的管理
        /// </summary>
        private void Start()
        {
            // A new instance always has a null list, so the first load always runs here. If it
            // throws, the manager is never marked running and the thread is not started.
            if (accessTokenList == null)
            {
                try
                {
                    //获取一次AccessToken
                    GetAllAccessToken();
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error("获取access token时出现错误，北京中税服务平台的access_token管理器无法启动。", ex);
                    return;
                }
            }
            _isRunning = true;
            // A thread created this way is a foreground thread, so the loop keeps the process
            // alive until Stop clears _isRunning.
            Thread managerThread = new Thread(new ThreadStart(Manage));
            managerThread.Start();
            Logger.GetRoot().Info("北京中税服务平台的access_token管理器已启动。");
        }

        /// <summary>
        /// AccessToken管理
        /// </summary>
        private void Manage()
        {

            //初始启动各个操作比较呆滞，要先睡一会
            Thread.Sleep(AheadOfTimeOnRefreshAccessToken * 1000);
            // The first check comes only after sleeping for the lead time (60 s by default); after
            // that the condition is checked about every 500 ms. Example: a token with ExpiresIn
            // 7200 fetched at 10:00:00 with a 60 s lead triggers a refresh at or after 11:59:00.
            // An empty cache triggers a refresh on every pass.
            while (_isRunning)
            {
                Thread.Sleep(500);
                //检查token是否失效
                if (accessTokenList == null || accessTokenList.Count == 0 || DateTime.Now >= _expireTime.AddSeconds(-AheadOfTimeOnRefreshAccessToken))
                {
                    Refresh();
                }
            }
            Logger.GetRoot().Info("北京中税服务平台的access_token管理器已停止。");
        }

        /// <summary>
        /// 刷新AccessToken
        /// </summary>
        public void Refresh()
        {
            try
            {
                lock (_lockObject)
                {
                    // The time is captured before the network calls, so the computed expiry errs
                    // early rather than late.
                    DateTime getTime = DateTime.Now;
                    //重新获取，并记录失效时间
                    GetAllAccessToken();
                    // Only the first entry's ExpiresIn sets the shared expiry. If nothing was
                    // fetched, _expireTime keeps its old value, and the empty-list check in Manage
                    // triggers another refresh anyway.
                    if (AccessTokenList != null && AccessTokenList.Count > 0)
                    {
                        //暂时以第一个token的超时时间为准
                        _expireTime = getTime.AddSeconds(AccessTokenList.First().Value.ExpiresIn);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("刷新access token时出现错误。", ex);
            }
        }

        /// <summary>
        /// 停止管理
        /// </summary>
        public static void Stop()
        {
            if (_manager == null)
            {
                return;
            }
            Logger.GetRoot().Info("北京中税服务平台access_token管理器正在停止中......");
            // The loop exits after its current sleep. _manager is not cleared, but GetManager sees
            // that it is no longer running and replaces it.
            _manager._isRunning = false;
        }

        /// <summary>
        /// 获取AccessToken
        /// </summary>
        /// <returns></returns>
        public TCISAccessToken GetAccessToken(string appid)
        {
            // The lock is released before UpdateAccessToken runs, so the remote fetch does not
            // block other readers.
            lock (_tokenListLock)
            {
                if (AccessTokenList != null && AccessTokenList.ContainsKey(appid))
                {
                    return AccessTokenList[appid];
                }
            }
            return UpdateAccessToken(appid);
        }
        /// <summary>
        /// 获取AccessToken
        /// </summary>
        /// <returns></returns>
        public TCISAccessToken UpdateAccessToken(string appid)
        {
            // An app id that is not in AppList returns null without a remote call.
            if (!TCISUtil.AppList.ContainsKey(appid))
            {
                return null;
            }
            //除了从server获取值之外，更新AccessTokens
            AppUserInfo appuser = TCISUtil.AppList[appid];
            // The fetch runs outside the lock, so concurrent misses for the same app may each
            // fetch a token; the last one stored wins.
            TCISAccessToken result = GetAccessToken(appuser);
            lock (_tokenListLock)
            {
                if (AccessTokenList == null)
                {
                    AccessTokenList = new Dictionary<string, TCISAccessToken>();
                }
                // A null result or one whose ErrCode is not "1" is still returned to the caller
                // but is not cached, so the next call fetches again.
                if (result != null && result.ErrCode == "1")
                {
                    if (AccessTokenList.ContainsKey(appuser.AppKey))
                    {
                        AccessTokenList[appuser.AppKey] = result;
                    }
                    else
                    {
                        AccessTokenList.Add(appuser.AppKey, result);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 获取所有商户的appkey和accesstoken
        /// </summary>
        private void GetAllAccessToken()
        {
            // The tokens are collected into a new dictionary and swapped in at the end, so readers
            // keep seeing the old tokens while the fetches run.
            Dictionary<string, TCISAccessToken> dicAccessTokenList = new Dictionary<string, TCISAccessToken>();
            TCISAccessToken accesstoken;
            //循环应用列表
            lock (TCISUtil.AppList)
            {
                if (TCISUtil.AppList.Count > 0)
                {
                    foreach (var item in TCISUtil.AppList.Values)
                    {
                        // Apps that share an AppKey are fetched only once.
                        if (dicAccessTokenList.ContainsKey(item.AppKey))
                        {
                            continue;
                        }
                        accesstoken = GetAccessToken(item);
                        if (accesstoken != null && accesstoken.ErrCode == "1")
                        {
                            dicAccessTokenList.Add(item.AppKey, accesstoken);
                        }
                    }
                }
            }

            //重新设置列表
            lock (_tokenListLock)
            {
                // Any app whose fetch failed during this pass is missing from the new dictionary,
                // which replaces the whole cache.
                AccessTokenList = dicAccessTokenList;
            }
        }

        /// <summary>
        /// 从server获取access_token的值
        /// </summary>
        private TCISAccessToken GetAccessToken(AppUserInfo appUser)
        {
            TCISAccessToken result = null;
            try
            {
                //调用北京中税平台的获取Token的方式
                TCISService svr = ObjectFactory.GetService<TCISService>();
                // The "as" cast yields null if the service returns another type. Exceptions are
                // logged and turned into a null result, so callers only ever see null.
                result = svr.GetAccessToken(appUser.AppKey, appUser.AppSecret) as TCISAccessToken;
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("获取北京中税服务平台的access token时出现错误。", ex);
            }
            return result;
        }

        /// <summary>
        /// 单例对象
        /// </summary>
        private static TCISAccessTokenManager _manager = null;

        /// <summary>
        /// 单例创建锁
        /// </summary>
        private static readonly object _managerLock = new object();
    }
}
