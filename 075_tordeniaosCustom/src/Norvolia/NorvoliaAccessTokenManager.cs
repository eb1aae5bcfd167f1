/*
 * Keeps one shared manager that fetches access tokens from the real-name gate system for the
 * entries in NorvoliaUtil.AppList and caches them by key. GetManager creates and starts the
 * instance when none is running. Start does a first fetch and then launches a thread that wakes
 * every 500 ms and calls Refresh when the cache is empty or the 24-hour expiry minus a
 * configurable lead time has been reached. Refresh rebuilds the whole cache and moves the expiry
 * only if at least one token came back. Lookups read the cache under _tokenListLock, and a miss
 * falls through to UpdateAccessToken, which fetches and stores one token.
 */
using tordenia.os.Util;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading;

namespace tordenia.os.Custom.Norvolia
{
    /// <summary>
    /// 基建人员实名制管理系统的access token管理器。
    /// access token每次有至少24小时的有效期，token过期后呼叫失败返回码：500、未经授权的错误
    /// </summary>
    public class NorvoliaAccessTokenManager: IDisposable
    {
        /// <summary>
        /// Filled with BidNo keys by GetAllAccessToken and with appid keys by UpdateAccessToken;
        /// GetAllAccessToken replaces the whole dictionary rather than merging into it.
        /// </summary>
        public Dictionary<string,NorvoliaAccessToken> AccessTokenList { get; set; }

        /// <summary>
        /// 提前刷新access token的秒数。
        /// </summary>
        public int AheadOfTimeOnRefreshAccessToken
        {
            get {
                // Parsed once and cached for the life of the instance; a missing or non-numeric
                // config value makes Parse throw, which falls back to 60 seconds.
                if(!_aheadOfTimeOnRefreshAccessToken.HasValue)
                {
                    try
                    {
                        _aheadOfTimeOnRefreshAccessToken = Int32.Parse(Config.Get("norvolia.gate.AheadOfTimeOnRefreshAccessToken"));
                    }catch(Exception)
                    {
                        _aheadOfTimeOnRefreshAccessToken = 60;
                    }
                }
                return _aheadOfTimeOnRefreshAccessToken.Value;
            }
        }
        /// <summary>
        /// 管理器是否正在执行。
        /// </summary>
        private bool _isRunning = false;
        /// <summary>
        /// Starts at construction time, so the first Manage check already passes its expiry test
        /// and triggers a Refresh on the first tick.
        /// </summary>
        private DateTime _expireTime = DateTime.Now;
        /// <summary>
        /// _lockObject serializes whole refreshes; _tokenListLock only guards reads and writes of
        /// AccessTokenList.
        /// </summary>
        private Object _lockObject = new object();
        private Object _tokenListLock = new object();
        private int? _aheadOfTimeOnRefreshAccessToken = null;
        public static NorvoliaAccessTokenManager GetManager()
        {
            lock (_managerLock)
            {
                // A stopped manager, or one whose Start failed and left _isRunning false, is
                // replaced by a fresh instance, so a failed start is retried on the next call.
                if (_manager == null || !_manager._isRunning)
                {
                    _manager = new NorvoliaAccessTokenManager();
                    _manager.Start();
                }
            }
            return _manager;
        }
        public void Refresh()
        {
            try
            {
                DateTime refreshTime;
                lock (_lockObject)
                {
                    // Taken before the network calls, so the 24 hours count from the start of the
                    // refresh: a refresh at 10:00 expires at 10:00 next day, and with a 60 s lead
                    // Manage refreshes again from 09:59.
                    refreshTime = DateTime.Now;
                    GetAllAccessToken();
                    // When no token was obtained the expiry stays as it was, and the empty cache
                    // makes Manage retry on its next tick.
                    if (AccessTokenList != null && AccessTokenList.Count > 0)
                    {
                        // 过期时间需要改变的情况，已经获取到所有的access token.
                        _expireTime = refreshTime.AddHours(24);
                    }
                }
            }
            catch(Exception ex)
            {
                Logger.GetRoot().Error("刷新access token时出现错误。", ex);
            }
        }
        /// <summary>
        /// Only clears the flag on the current instance; its thread exits after its current sleep
        /// of up to 500 ms. The instance stays in _manager, and GetManager then builds a new one.
        /// </summary>
        public static void Stop()
        {
            if (_manager == null)
            {
                return;
            }
            Logger.GetRoot().Info("access token管理器正在停止中......");
            _manager._isRunning = false;
        }
        /// <summary>
        /// The lock is released before UpdateAccessToken runs, so concurrent misses on the same
        /// appid may each send a request.
        /// </summary>
        public NorvoliaAccessToken GetAccessToken(string appid)
        {
            lock (_tokenListLock)
            {
                if (this.AccessTokenList != null && this.AccessTokenList.ContainsKey(appid))
                {
                    return this.AccessTokenList[appid];
                }
            }
            return this.UpdateAccessToken(appid);
        }
        public NorvoliaAccessToken UpdateAccessToken(string appid)
        {
            // An appid unknown to AppList returns null without touching the cache.
            if (!NorvoliaUtil.AppList.ContainsKey(appid))
            {
                return null;
            }
            NorvoliaGateInfo user = NorvoliaUtil.AppList[appid];
            // The request runs outside the cache lock so readers are not blocked during the
            // network call.
            var accessToken =this.GetAccessToken(user);
            lock (_tokenListLock)
            {
                if (this.AccessTokenList == null)
                {
                    this.AccessTokenList = new Dictionary<string, NorvoliaAccessToken>();
                }
            }
            // A failed fetch (null or empty token) leaves any cached entry unchanged; the caller
            // still receives the failed result.
            if (accessToken != null && !string.IsNullOrEmpty(accessToken.Token))
            {
                lock(_tokenListLock)
                {
                    if(this.AccessTokenList.ContainsKey(appid))
                    {
                        this.AccessTokenList[appid] = accessToken;
                    }
                    else
                    {
                        this.AccessTokenList.Add(appid, accessToken);
                    }
                }
            }
            return accessToken;
        }

        private NorvoliaAccessTokenManager()
        {
        }
        /// <summary>
        /// On a fresh instance AccessTokenList is null, so the first fetch always runs here; if it
        /// throws, the manager is never marked running and no thread starts.
        /// </summary>
        private void Start()
        {
            if (this.AccessTokenList == null)
            {
                try
                {
                    this.GetAllAccessToken();
                }
                catch(Exception ex)
                {
                    Logger.GetRoot().Error("获取access token时出现错误，基建人员实名制管理系统的access token管理器无法启动。", ex);
                    return;
                }
            }
            _isRunning = true;
            // The thread is not marked as a background thread, so it keeps the process alive until
            // _isRunning is cleared.
            Thread thMotion = new Thread(new ThreadStart(this.Manage));
            thMotion.Start();

            Logger.GetRoot().Info("基建人员实名制管理系统的access token管理器已启动。");
        }
        private void Manage()
        {
            while (_isRunning)
            {
                Thread.Sleep(500);
                // With expiry at 10:00 and a lead of 60 s, every tick from 09:59:00 on calls
                // Refresh until a successful refresh moves the expiry forward.
                if(this.AccessTokenList == null || this.AccessTokenList.Count == 0 || DateTime.Now >= _expireTime.AddSeconds(-this.AheadOfTimeOnRefreshAccessToken))
                {
                    this.Refresh();
                }
            }
            Logger.GetRoot().Info("基建人员实名制管理系统的access token管理器已停止。");
        }
        private void GetAllAccessToken()
        {
            var dic = new Dictionary<string, NorvoliaAccessToken>();
            // Locks the AppList object itself, and every network request below happens while
            // holding it, so other code locking AppList waits for the whole pass.
            lock(NorvoliaUtil.AppList)
            {
                if (NorvoliaUtil.AppList.Count > 0)
                {
                    foreach (NorvoliaGateInfo user in NorvoliaUtil.AppList.Values)
                    {
                        // Only successes go into dic, so for a repeated BidNo a later entry is
                        // still tried when the earlier one failed.
                        if (dic.ContainsKey(user.BidNo))
                        {
                            continue;
                        }
                        var accessToken = this.GetAccessToken(user);
                        if (accessToken != null && !string.IsNullOrEmpty(accessToken.Token))
                        {
                            dic.Add(user.BidNo, accessToken);
                        }
                    }
                }
            }
            // The finished dictionary is swapped in at once, so tokens that failed this pass and
            // entries added by UpdateAccessToken are dropped.
            lock (_tokenListLock)
            {
                this.AccessTokenList = dic;
            }
        }
        /// <summary>
        /// 获取access token。
        /// </summary>
        private NorvoliaAccessToken GetAccessToken(NorvoliaGateInfo appUser)
        {
            string relativeUrl = "/gate/getToken";
            JObject jsonBody = new JObject();
            jsonBody["appkey"] = appUser.AppKey;
            jsonBody["mac"] = appUser.Mac;
            jsonBody["supplier"] = appUser.Supplier;
            jsonBody["bid_no"] = appUser.BidNo;
            jsonBody["device_type"] = appUser.DeviceType;
            NorvoliaAccessToken accessToken = null;
            try
            {
                Logger.GetRoot().Info(string.Format("准备在基建人员实名制管理系统中获取access token：{0}", appUser.BidNo));
                // Posts the JSON body to the gate's token endpoint with the configured
                // GetTokenTimeout; a null response is treated as no answer from the server.
                HttpWebResponse response = NorvoliaUtil.CreatePostHttpResponse(appUser.BidNo, relativeUrl, jsonBody, NorvoliaConfig.GetTokenTimeout, true);
                if (response == null)
                {
                    Logger.GetRoot().Error("服务器无应答。");
                    return null;
                }
                string content = HttpHelper.GetResponseString(response);
                Logger.GetRoot().Info("已收到基建人员实名制管理系统的access token应答：" + appUser.BidNo);
                if (string.IsNullOrEmpty(content))
                {
                    Logger.GetRoot().Error("无应答内容。");
                    return null;
                }
                JObject resJson = JObject.Parse(content);
                // Only a "code" of "200" yields a token; any other code returns null, and a
                // missing field throws inside the try and also ends in null.
                if (resJson["code"].ToString() == "200")
                {
                    accessToken = new NorvoliaAccessToken();
                    accessToken.BidNo = appUser.BidNo;
                    accessToken.Token = resJson["result"]["accessToken"].ToString();
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("获取基建人员实名制管理系统的access token时出现错误。", ex);
            }
            return accessToken;
        }
        #region 单例
        private static NorvoliaAccessTokenManager _manager = null;
        private static readonly object _managerLock = new object();
        #endregion

        /// <summary>
        /// Calls the static Stop, so it flags whichever instance is currently held in _manager.
        /// </summary>
        public void Dispose()
        {
            Stop();
        }
    }
}
