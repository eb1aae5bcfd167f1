/*
 * Keeps one shared instance that logs in to the parking platform once for each app in
 * SzZhtcUtil.AppList and stores the returned tokens by UserId. GetManager creates and starts the
 * instance: Start loads the tokens once, then launches a thread running Manage. Manage polls every
 * 500 ms and calls Refresh when the list is empty or expiry is near. Refresh reloads every token
 * under _lockObject and moves _expireTime two hours ahead. Stop only clears _isRunning, which ends
 * the loop and makes the next GetManager call build a new instance.
 */
using tordenia.os.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace tordenia.os.Custom.SzZhtc
{
    /// <summary>
    /// 深圳市智慧停车平台的access token管理器
    /// </summary>
    public class SzZhtcAccessTokenManager : IDisposable
    {
        /// <summary>
        /// The shared instance is replaced by GetManager whenever it is null or no longer running;
        /// Stop and Dispose act on whatever instance this field holds.
        /// </summary>
        private static SzZhtcAccessTokenManager _manager = null;
        private static readonly object _lockManager = new object();

        /// <summary>
        /// 用户对应AccessToken
        /// Key:UserId
        /// </summary>
        public Dictionary<string, SzZhtcToken> AccessTokenList { get; set; }

        /// <summary>
        /// Set by Start and cleared by Stop or by a failed first load; Manage's loop and
        /// GetManager's recreate check both read it.
        /// </summary>
        private bool _isRunning = false;
        /// <summary>
        /// Starts at construction time and is not moved by the first load in Start, so the first
        /// Manage pass, 500 ms later, refreshes again and sets the real two-hour expiry.
        /// </summary>
        private DateTime _expireTime = DateTime.Now;
        private readonly object _lockObject = new object();
        /// <summary>
        /// Null until the property is first read, after which the parsed value is cached for the
        /// life of the instance.
        /// </summary>
        private int? _aheadOfTimeOnRefreshAccessToken = null;

        /// <summary>
        /// 提前多少秒开始刷新AccessToken
        /// </summary>
        public int AheadOfTimeOnRefreshAccessToken
        {
            get
            {
                // The config value is read only once, so later config changes have no effect on a
                // running instance.
                if (!_aheadOfTimeOnRefreshAccessToken.HasValue)
                {
                    try
                    {
                        // A missing or non-numeric value makes the parse throw and falls back to
                        // 10 seconds; for example, "30" starts refreshing 30 s before _expireTime.
                        _aheadOfTimeOnRefreshAccessToken = int.Parse(Config.Get("Obverel.AheadOfTimeOnRefreshAccessToken"));
                    }
                    catch (Exception) { _aheadOfTimeOnRefreshAccessToken = 10; }
                }
                return _aheadOfTimeOnRefreshAccessToken.Value;
            }
        }

        /// <summary>
        /// 获得深圳市智慧停车平台的access token管理器的实例
        /// </summary>
        public static SzZhtcAccessTokenManager GetManager()
        {
            lock (_lockManager)
            {
                // If the first load fails inside Start, the instance returned here is not running
                // and the next call builds and starts a fresh one.
                if (_manager == null || !_manager._isRunning)
                {
                    _manager = new SzZhtcAccessTokenManager();
                    _manager.Start();
                }

                return _manager;
            }
        }

        /// <summary>
        /// 停止深圳市智慧停车平台的access token管理器
        /// </summary>
        public static void Stop()
        {
            // Only the flag is cleared; the Manage thread notices it after its current sleep or
            // refresh finishes, and the stopped instance stays in _manager until GetManager
            // replaces it.
            if (_manager == null) return;
            Logger.GetRoot().Info("深圳市智慧停车平台的access token管理器正在停止中......");
            _manager._isRunning = false;
        }

        /// <summary>
        /// 获得指定用户的access token
        /// </summary>
        /// <param name="appid">用户ID</param>
        /// <returns>
        /// 返回空引用(null)表示不存在。
        /// </returns>
        public SzZhtcToken GetAccessToken(string appid)
        {
            // Keys are the UserId values that GetAllAccessToken stored, so an unknown id, or a
            // list not yet loaded, gives null.
            if (AccessTokenList != null && AccessTokenList.ContainsKey(appid))
            {
                return AccessTokenList[appid];
            }
            return null;
        }

        /// <summary>
        /// 构造
        /// </summary>
        private SzZhtcAccessTokenManager()
        {

        }

        /// <summary>
        /// 启动
        /// </summary>
        private void Start()
        {
            if (_isRunning) return;

            // The flag is set before the first load so that a failure can clear it again and
            // GetManager will then treat the instance as stopped.
            _isRunning = true;

            // 首次加载access token

            if (AccessTokenList == null)
            {
                try
                {
                    // A failed first load returns before the thread starts and clears _isRunning,
                    // so the next GetManager call creates a new instance.
                    GetAllAccessToken();
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error("获取access token时出现错误，深圳市智慧停车平台的access token管理器无法启动。", ex);
                    _isRunning = false;
                    return;
                }
            }

            // A thread created this way is a foreground thread, so it keeps the process alive
            // until Stop clears _isRunning.
            var thread = new Thread(Manage);
            thread.Start();

            Logger.GetRoot().Info("深圳市智慧停车平台的access token管理器已启动。");
        }

        /// <summary>
        /// 管理
        /// </summary>
        private void Manage()
        {
            while (_isRunning)
            {
                Thread.Sleep(500);

                // Example: with _expireTime at 10:00:00 and the default lead of 10 s, refreshing
                // begins at 09:59:50; an empty list triggers a new attempt on every 500 ms pass.
                if (AccessTokenList == null || AccessTokenList.Count == 0
                    || DateTime.Now >= _expireTime.AddSeconds(-AheadOfTimeOnRefreshAccessToken))
                {
                    // 刷新access token

                    try
                    {
                        Refresh();
                    }
                    catch (Exception ex)
                    {
                        Logger.GetRoot().Error("刷新深圳市智慧停车平台的access token时出现错误。", ex);
                    }
                }

            }

            Logger.GetRoot().Info("深圳市智慧停车平台的access token管理器已停止。");
        }


        /// <summary>
        /// 刷新上级access token
        /// </summary>
        public void Refresh()
        {
            // The time is taken again inside the lock, so the wait for the lock is not counted
            // toward the next expiry.
            DateTime now = DateTime.Now;

            try
            {
                lock (_lockObject)
                {
                    // 刷新access token

                    now = DateTime.Now;
                    // The whole list is replaced even when every login fails; the expiry below
                    // then stays unchanged and Manage keeps retrying.
                    GetAllAccessToken();

                    if (AccessTokenList != null && AccessTokenList.Count > 0)
                    {
                        // The expiry is fixed at two hours from the moment the refresh started,
                        // not from the server's answer; for example, a refresh at 08:00 sets
                        // 10:00, and the next refresh begins at 09:59:50.
                        _expireTime = now.AddHours(2);

                        Logger.GetRoot().Info(string.Format("下一次刷新access token的时间大概在：{0}", DateUtil.Format(_expireTime)));
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("刷新access token时出现错误。", ex);
            }
        }

        /// <summary>
        /// 获得所有用户的access token
        /// </summary>
        private void GetAllAccessToken()
        {
            // The tokens go into a new dictionary that replaces AccessTokenList as a whole, so
            // readers never see a half-built list.
            var dictionary = new Dictionary<string, SzZhtcToken>();
            // The lock on AppList is held through every HTTP login, so other code that locks
            // AppList waits until all logins finish.
            lock (SzZhtcUtil.AppList)
            {
                if (SzZhtcUtil.AppList.Count > 0)
                {
                    foreach (var user in SzZhtcUtil.AppList.Values)
                    {
                        SzZhtcToken accessToken = new SzZhtcToken();
                        // 是否存在用户
                        if (dictionary.ContainsKey(user.UserId)) continue;
                        accessToken = GetAccessToken(user);
                        // A user is kept only when the response's first Data entry has a non-empty
                        // AccessToken; any other result leaves that user out of the new list.
                        if (accessToken != null && accessToken.Data.Any() && !string.IsNullOrEmpty(accessToken.Data[0].AccessToken))
                        {
                            dictionary.Add(user.UserId, accessToken);
                        }

                    }
                }
                // This runs even when AppList is empty, which leaves an empty dictionary and keeps
                // Manage retrying.
                this.AccessTokenList = dictionary;
            }
        }

        /// <summary>
        /// 获得指定用户的access token
        /// </summary>
        /// <param name="appUser">指定用户</param>
        /// <returns>
        /// 返回空引用(null)表示获取失败。
        /// </returns>
        private SzZhtcToken GetAccessToken(SzZhtcAppInfo appUser)
        {
            // Builds a request whose Data holds one SzZhtcTokenRequest, signs the JSON of that
            // inner object, not of the whole request, with HMAC_SM3 under SzZhtcConfig.Key, and
            // posts it to Url + "login".
            SzZhtcToken accessToken = null;
            try
            {
                //全局请求参数
                SzZhtcRequest request = new SzZhtcRequest();
                //数据请求参数
                SzZhtcTokenRequest szZhtcToken = new SzZhtcTokenRequest();
                //data集合对象
                request.Data = new List<object>();
                //向集合对象中添加请求对象
                request.Data.Add(szZhtcToken);
                //签名，HMAC-SM3签名
                request.Sign = SzZhtcUtil.HMAC_SM3(SzZhtcConfig.Key, ObjectFactory.JsonSerialize(szZhtcToken));
                // This stays null when the post throws; in that case accessToken is already a
                // failure token, so the read step below is skipped.
                System.Net.HttpWebResponse webResponse = null;
                //请求地址
                string url = SzZhtcConfig.Url + "login";
                try
                {
                    string param = ObjectFactory.JsonSerializeWithFormat(request);
                    Logger.GetRoot().Info(string.Format("深圳市停车库（场）管理系统与智慧停车一键预约平台安全认证-URL: {0} /r/n {1}", url, param));
                    //发送请求
                    webResponse = HttpHelper.CreatePostHttpResponse(url, param, SzZhtcConfig.LoginTimeout, "application/json", null, null, null, null);
                }
                catch (System.Net.WebException wex)
                {
                    Logger.GetRoot().Error("深圳市停车库（场）管理系统与智慧停车一键预约平台安全认证失败", wex);
                    // Transport errors become a token with STATUS_FAIL and the error message
                    // rather than null.
                    accessToken = new SzZhtcToken(SzZhtcConfig.STATUS_FAIL, wex.Message);
                }
                catch (System.Exception ex)
                {
                    Logger.GetRoot().Error("深圳市停车库（场）管理系统与智慧停车一键预约平台安全认证失败", ex);
                    accessToken = new SzZhtcToken(SzZhtcConfig.STATUS_FAIL, "深圳市停车库（场）管理系统与智慧停车一键预约平台安全认证失败" + ex.Message);
                }

                try
                {
                    //返回对象
                    if (accessToken == null)
                    {
                        string result = HttpHelper.GetResponseString(webResponse);
                        // Only the response length is logged, not its body.
                        Logger.GetRoot().Info("深圳市停车库（场）管理系统与智慧停车一键预约平台安全认证返回数据长度：" + (result == null ? 0 : result.Length));
                        //反序列化返回对象
                        accessToken = ObjectFactory.JsonDeserialize<SzZhtcToken>(result);
                    }
                }
                catch (System.Exception ex)
                {
                    Logger.GetRoot().Error("无法解析安全认证的结果", ex);
                    // A body that cannot be read or parsed also becomes a STATUS_FAIL token.
                    accessToken = new SzZhtcToken(SzZhtcConfig.STATUS_FAIL, "无法解析安全认证的结果");
                }
            }
            catch (System.Exception ex)
            {
                Logger.GetRoot().Error("获取指定用户的深圳市智慧停车平台的access token失败！", ex);
                // Null is returned only when something outside the two inner try blocks throws,
                // such as building or signing the request.
                return null;
            }
            return accessToken;
        }

        /// <summary>
        /// 释放，停止管理器
        /// </summary>
        public void Dispose()
        {
            // Stop is static and acts on the instance held in _manager, which is not necessarily
            // this one.
            Stop();
        }
    }
}
