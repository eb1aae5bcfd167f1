/*
 * Keeps one access token per registered UnionPay app in a dictionary that a background thread
 * keeps fresh. GetManager lazily creates the single instance and starts its thread. Every 500 ms
 * that thread walks UmsTradeUtil.AppList and fetches a new token for any app that has none or
 * whose RefreshTime has passed. Callers read through GetAccessToken(appid, key), which returns a
 * cached token or falls back to UpdateAccessToken; that method registers unknown apps in AppList
 * so the thread refreshes them from then on. Lookups and updates of the dictionary after Start are
 * made under a lock on it, since the thread and request code share it. Stop clears the running
 * flag, so the next GetManager call builds a fresh manager.
 */
using tordenia.Util;
using tordenia.UmsService.PosB2C;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Threading;

namespace tordenia.UmsService.Ums
{
    /// <summary>
    /// 中国银联全民付管理的access_token管理员类。
    /// </summary>
    public class MopAccessTokenManager
    {
        /// <summary>
        /// 管理员已启动标志。
        /// </summary>
        private bool _isRunning = false;
        /// <summary>
        /// 提前多少秒刷新access token值
        /// </summary>
        private int? _aheadOfTimeOnRefreshAccessToken = null;
        /// <summary>
        /// 签名方式
        /// </summary>
        private string _signType = "SHA256";

        /// <summary>
        /// 管理中国银联全民付的access token的线程
        /// </summary>
        private Thread _manageThread = null;

        /// <summary>
        /// access token列表
        /// </summary>
        public Dictionary<string, MopAccessToken> AccessTokenList
        {
            get;
            set;
        }

        /// <summary>
        /// 提前多少秒刷新access token值
        /// </summary>
        public int AheadOfTimeOnRefreshAccessToken
        {
            get
            {
                // The setting is read once per instance and cached; if reading or parsing it
                // throws, 60 seconds is used and kept, so a later config change is only seen by a
                // new manager.
                if (_aheadOfTimeOnRefreshAccessToken == null)
                {
                    try
                    {
                        _aheadOfTimeOnRefreshAccessToken = int.Parse(Config.Get("ums.posb2c.AheadOfTimeOnRefreshAccessToken"));
                    }
                    catch (Exception)
                    {
                        _aheadOfTimeOnRefreshAccessToken = 60;
                    }
                }

                return _aheadOfTimeOnRefreshAccessToken.Value;
            }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        private MopAccessTokenManager()
        {

        }

        /// <summary>
        /// 中国银联全民付的access_token管理员
        /// </summary>
        private static MopAccessTokenManager _mopAccessTokenManager = null;

        /// <summary>
        /// 启动中国银联全民付的access_token管理员。
        /// </summary>
        private void Start()
        {
            // Each Start begins with an empty dictionary, so a manager recreated after Stop
            // fetches every token again.
            this.AccessTokenList = new Dictionary<string, MopAccessToken>();
            _isRunning = true;
            _manageThread = new Thread(new ThreadStart(Manage));
            _manageThread.Start();
            Logger.GetRoot().Info("中国银联全民付的access_token管理员已启动。");
        }

        /// <summary>
        /// 管理
        /// </summary>
        private void Manage()
        {
            while (_isRunning)
            {
                // The 500 ms pause sets how often due tokens are checked; an app whose fetch
                // failed is retried on the next pass, roughly twice a second.
                Thread.Sleep(500);
                Refresh();
            }

            Logger.GetRoot().Info("中国银联全民付的access_token管理员已停止。");
        }

        /// <summary>
        /// 刷新access token
        /// </summary>
        private void Refresh()
        {
            try
            {
                // With no registered apps the pass does nothing.
                if (UmsTradeUtil.AppList.Count == 0)
                {
                    return;
                }

                foreach (var item in UmsTradeUtil.AppList.Values)
                {
                    MopAccessToken accessToken = null;
                    lock (this.AccessTokenList)
                    {
                        this.AccessTokenList.TryGetValue(item.AppKey, out accessToken);
                    }
                    if (accessToken != null)
                    {
                        // Apps whose RefreshTime is still ahead are skipped; an app with no cached
                        // token always gets a fetch.
                        if (accessToken.RefreshTime > DateTime.Now)
                        {
                            continue;
                        }
                    }

                    // The HTTP call runs outside the lock, so callers reading tokens are not
                    // blocked while it waits.
                    MopAccessToken initAccessToken = GetAccessToken(item);
                    // Only a result with ErrCode 0000 replaces the cached token; a null or failed
                    // result keeps the old one, even past its refresh time.
                    if (initAccessToken != null && initAccessToken.ErrCode == "0000")
                    {
                        lock (this.AccessTokenList)
                        {
                            if (accessToken == null)
                            {
                                this.AccessTokenList.Add(item.AppKey, initAccessToken);
                            }
                            else
                            {
                                this.AccessTokenList[item.AppKey] = initAccessToken;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception ends the current pass early; the remaining apps are tried again on
                // the next cycle because the loop in Manage keeps running.
                Logger.GetRoot().Error("刷新access token时出现错误。",ex);
            }
        }
        /// <summary>
        /// 停止中国银联全民付中的access token的管理员。
        /// </summary>
        public static void Stop()
        {
            if (_mopAccessTokenManager == null)
            {
                return;
            }

            Logger.GetRoot().Info("中国银联全民付access_token管理员正在停止中......");

            // Clearing the flag makes GetManager treat this instance as stopped and build a new
            // one, and the loop in Manage exits at its next check if the thread is still alive.
            _mopAccessTokenManager._isRunning = false;
            // Exceptions from aborting the thread are swallowed, so Stop always finishes by
            // dropping the thread reference.
            try
            {
                if (_mopAccessTokenManager._manageThread != null)
                {
                    _mopAccessTokenManager._manageThread.Abort();
                }
            }
            catch (Exception)
            {

            }

            _mopAccessTokenManager._manageThread = null;
        }

        /// <summary>
        /// 获取中国银联全民付中的access token管理器实例。
        /// </summary>
        /// <returns></returns>
        public static MopAccessTokenManager GetManager()
        {
            lock (_managerLock)
            {
                // A stopped instance is replaced rather than restarted, so its cached tokens are
                // discarded.
                if (_mopAccessTokenManager == null || !_mopAccessTokenManager._isRunning)
                {
                    _mopAccessTokenManager = new MopAccessTokenManager();
                    _mopAccessTokenManager.Start();
                }

                return _mopAccessTokenManager;
            }
        }

        private static readonly object _managerLock = new object();

        /// <summary>
        /// 获取或更新access token
        /// </summary>
        /// <param name="appid">应用标识</param>
        /// <param name="key">应用密钥</param>
        /// <returns></returns>
        public MopAccessToken GetAccessToken(string appid, string key)
        {
            // A cached token is returned without checking its RefreshTime; keeping it current is
            // left to the background thread.
            if (this.AccessTokenList != null)
            {
                lock (this.AccessTokenList)
                {
                    if (this.AccessTokenList.ContainsKey(appid))
                    {
                        return this.AccessTokenList[appid];
                    }
                }
            }

            // On a cache miss the token is fetched synchronously on the caller's thread.
            return UpdateAccessToken(appid, key);
        }

        /// <summary>
        /// 更新access token
        /// </summary>
        /// <param name="appid"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public MopAccessToken UpdateAccessToken(string appid, string key)
        {
            AppUserBase appUser = null;
            // Adding the app here is what puts it into the background refresh loop for later
            // passes.
            if (!UmsTradeUtil.AppList.ContainsKey(appid))
            {
                appUser = new AppUserBase(appid, key);
                lock (UmsTradeUtil.AppList)
                {
                    UmsTradeUtil.AppList.Add(appid, appUser);
                }
            }
            else
            {
                appUser = UmsTradeUtil.AppList[appid];
            }

            // This always contacts the service, even when a cached token already exists.
            MopAccessToken accessToken = GetAccessToken(appUser);
            if (accessToken != null && accessToken.ErrCode == "0000")
            {
                lock (this.AccessTokenList)
                {
                    if (this.AccessTokenList.ContainsKey(appUser.AppKey))
                    {
                        this.AccessTokenList[appUser.AppKey] = accessToken;
                    }
                    else
                    {
                        this.AccessTokenList.Add(appUser.AppKey, accessToken);
                    }
                }
            }

            // The result is returned even when it is null or its ErrCode is not 0000, so callers
            // must check it themselves.
            return accessToken;
        }

        /// <summary>
        /// 获取中国银联全民付的access token
        /// </summary>
        /// <param name="appUser">应用用户（包含应用Key和应用密钥）</param>
        private MopAccessToken GetAccessToken(AppUserBase appUser)
        {
            string url = Config.Get("ums.posb2c.accesstoken.url");
            string ts = PosB2CUtil.CreateTimestamp();
            string nonce = PosB2CUtil.CreateTimestamp();
            // The same ts and nonce values go into both the signature and the JSON body, so they
            // must not be regenerated between these steps.
            string sign = PosB2CUtil.GenerateSign256(appUser.AppKey, appUser.AppSecret, ts, nonce);

            JObject content = new JObject();
            content["appId"] = appUser.AppKey;
            content["timestamp"] = ts;
            content["nonce"] = nonce;
            content["signMethod"] = this._signType;
            content["signature"] = sign;

            MopAccessToken result = null;
            try
            {
                string post = content.ToString(Newtonsoft.Json.Formatting.None);
                Logger.GetRoot().Info(string.Format("准备在中国银联全民付中获取access token：{0}\r\n{1}", url, content));
                System.Net.HttpWebResponse response = HttpHelper.CreatePostHttpResponse4Json(url, post);
                string responseContent = HttpHelper.GetResponseString(response);
                Logger.GetRoot().Info("获取中国银联全民付的access token：" + responseContent);

                result = ObjectFactory.JsonDeserialize<MopAccessToken>(responseContent);
                if (result != null && result.ErrCode == "0000")
                {
                    // Worked example: with ExpiresIn 7200 and the default 60-second lead,
                    // RefreshTime is now plus 7140 seconds, so the thread renews the token a
                    // minute before it lapses.
                    result.RefreshTime = DateTime.Now.AddSeconds(result.ExpiresIn - AheadOfTimeOnRefreshAccessToken);
                }
            }
            catch (Exception ex)
            {
                // Failures while sending or parsing are logged rather than thrown; if one happens
                // before deserialization completes, the method returns null.
                Logger.GetRoot().Error("获取中国银联全民付的access token时出现错误。", ex);
            }

            return result;
        }
    }
}
