/*
 * Keeps one login token per configured app on a background thread, using a single shared manager
 * instance. GetManager creates and starts the manager, or replaces one that has stopped; Start
 * does a first fetch and then launches Manage. Manage polls every half second and rebuilds the
 * whole token dictionary when it is empty or the refresh deadline is near. Each rebuild makes a
 * two-step login for each app in ELVOBEXUtil.AppList: an AccessCode request, then a signed token
 * request. Callers read tokens by app id through GetAccessToken, and Stop ends the loop and posts
 * a logout.
 */
using System;
using System.Collections.Generic;
using System.Threading;

using tordenia.os.Util;
using Newtonsoft.Json.Linq;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.ELVOBEX
{
    [DataContract]
    public class ELVOBEXAccessTokenManager
    {
        #region 单例模式
        /// <summary>
        /// Set by Start and cleared by Stop or by a failed first fetch; GetManager and the Manage
        /// loop both read it to decide whether the manager is live.
        /// </summary>
        private bool _isRunning = false;
        /// <summary>
        /// 会话到期时间
        /// </summary>
        private DateTime _expireTime = DateTime.Now;
        /// <summary>
        /// 存储TSG_CSJCSAccessToken对象的列表。键为Token，即AccessToken。
        /// </summary>
        private Dictionary<String,ELVOBEXAccessToken> AccessTokenList {
            get { return _AccessTokenList; }
            set { _AccessTokenList = value; }
        }
        /// <summary>
        /// 存储TSG_CSJCSAccessToken对象的列表。键为Token，即AccessToken。
        /// </summary>
        private Dictionary<String,ELVOBEXAccessToken> _AccessTokenList;
        /// <summary>
        /// 提前刷新AccessToken的秒数。表示提前刷新AccessToken多少秒之后，访问时同时开启刷新AccessToken的线程。
        /// </summary>        
        private int? _AheadOfTimeOnRefreshAccessToken = null;
        /// <summary>
        /// 提前刷新AccessToken的秒数。表示提前刷新AccessToken多少秒之后，访问时同时开启刷新AccessToken的线程。
        /// </summary>
        public int AheadOfTimeOnRefreshAccessToken
        {
            // The lead time is read from config on first use and cached; a missing or non-numeric
            // value throws inside the try and falls back to 300 seconds.
            get {
                if (!_AheadOfTimeOnRefreshAccessToken.HasValue)
                {
                    try {
                        _AheadOfTimeOnRefreshAccessToken = int.Parse(Config.Get("ELVOBEX.AheadOfTimeOnRefreshAccessToken"));
                    } catch (Exception) {
                        _AheadOfTimeOnRefreshAccessToken = 300;
                    }
                }
                return _AheadOfTimeOnRefreshAccessToken.Value;
            }
        }

        /// <summary>
        /// Private so that instances come only from GetManager, which keeps one shared manager.
        /// </summary>
        private ELVOBEXAccessTokenManager()
        {
        }
        /// <summary>
        /// 用作锁定_manager的对象。
        /// </summary>
        private static Object _lockManager = new Object();
        /// <summary>
        /// 保存当前实例的变量。
        /// </summary>
        private static ELVOBEXAccessTokenManager _manager = null;
        /// <summary>
        /// 获取一个Access Token管理器的实例。如果之前已开启管理器，则直接返回；否则开启管理器。
        /// </summary>
        public static ELVOBEXAccessTokenManager GetManager() {
            // Creation runs under the lock so concurrent callers get the same instance; a manager
            // whose flag is false, after Stop or a failed start, is replaced by a new one.
            lock (_lockManager) {
                if (_manager == null || !_manager._isRunning) {
                    _manager = new ELVOBEXAccessTokenManager();
                    _manager.Start();
                }
                return _manager;
            }
        }
        /// <summary>
        /// 停止Access Token管理器。
        /// </summary>
        public static void Stop() {
            // Not locked; it clears the flag on the current instance but leaves _manager set, so
            // the next GetManager call builds a fresh manager.
            if (_manager == null) {
                return;
            }
            Logger.GetRoot().Info("对接平台的access token管理器正在停止中......");
            // Manage sees this at its next loop check, after up to half a second of sleep, and
            // exits.
            _manager._isRunning = false;
            ExitLogin();
        }
        #endregion









        #region api
        /// <summary>
        /// 根据用户取所需时长内Access Token。
        /// </summary>
        /// <returns></returns>
        public ELVOBEXAccessToken GetAccessToken(String appid)
        {
            // Reads whichever dictionary the last rebuild swapped in; an unknown app id or a
            // manager with no list yet returns null.
            if (AccessTokenList != null && AccessTokenList.ContainsKey(appid))
            {
                // Each successful lookup moves the refresh deadline to two days after the lookup.
                // While lookups keep coming, the time-based refresh therefore does not fire; only
                // an empty list or about two days without lookups triggers a rebuild.
                _expireTime = DateTime.Now.AddDays(2);
                return AccessTokenList[appid];
            }
            return null;
        }
        #endregion







        /// <summary>
        /// 开启Access Token管理器。只有Token未启动的情况下才起作用。
        /// </summary>
        private void Start()
        {
            // A new instance always has a null list, so the first fetch always runs here before
            // the thread starts.
            if (_isRunning) {return;}
            _isRunning = true;
            if (AccessTokenList == null)
            {
                try {
                    // Per-app login failures are caught inside GetAccessToken and do not reach
                    // here; an exception here comes from the AppList access itself and leaves the
                    // manager not running.
                    GetAllAccessToken();
                } catch (Exception ex) {
                    Logger.GetRoot().Error("获取access token时出现错误，对接平台的access token管理器无法启动。", ex);
                    _isRunning = false;
                    return;
                }
            }
            // 启动线程管理Access Token
            Thread thread = new Thread(Manage);
            // A thread made with new Thread is a foreground thread by default, so this loop keeps
            // the process alive until Stop clears the flag.
            thread.Start();
            Logger.GetRoot().Info("对接平台的access token管理器已启动。");
        }








        /// <summary>
        /// 线程管理Access Token。
        /// </summary>
        private void Manage() {
            while (_isRunning)
            {
                Thread.Sleep(500); // 每0.5秒检查一次
                // With the default lead of 300, a deadline of now plus two days triggers a refresh
                // two days minus five minutes later. After the first fetch the deadline is still
                // the construction time, so this condition is true on the first pass.
                if (AccessTokenList == null || AccessTokenList.Count == 0 || DateTime.Now >= _expireTime.AddSeconds(-AheadOfTimeOnRefreshAccessToken))
                {
                    try {
                        GetAllAccessToken();
                    } catch (Exception ex) {
                        Logger.GetRoot().Error("刷新对接平台的access token时出现错误。", ex);
                    }
                }
            }
            Logger.GetRoot().Info("对接平台的access token管理器已停止。");
        }







        #region 登录相关
        /// <summary>
        /// 获取所有Access Token。
        /// </summary>
        private void GetAllAccessToken(){
            // The new dictionary is filled separately and swapped in at the end, so readers never
            // see a half-built list.
            Dictionary<String, ELVOBEXAccessToken> accessTokenList = new Dictionary<string, ELVOBEXAccessToken>();
            ELVOBEXAccessToken accessToken = null;
            // Locks the shared AppList so the app collection cannot change while it is enumerated.
            lock( ELVOBEXUtil.AppList){
                if(ELVOBEXUtil.AppList.Count>0) {
                    DateTime expireTime = DateTime.Now;
                    foreach (ELVOBEXAppInfo appInfo in ELVOBEXUtil.AppList.Values) {
                        // Skips an AppID already added, so an app listed under two keys is logged
                        // in only once.
                        if (accessTokenList.ContainsKey(appInfo.AppID)) { continue; }

                        // Apps whose login fails or returns an empty token are left out of the new
                        // dictionary and do not stop the others.
                        accessToken = this.GetAccessToken(appInfo);
                        if (accessToken != null && !String.IsNullOrEmpty(accessToken.Token)) {
                            accessTokenList.Add(appInfo.AppID, accessToken);
                        }

                    }
                    // Checks the previous list, not the new one. On the first fetch it is null and
                    // the deadline is not moved, so the next Manage pass fetches again and then
                    // sets the two-day deadline.
                    if(AccessTokenList != null && AccessTokenList.Count > 0){
                        _expireTime = expireTime.AddDays(2);
                    }
                }
            }
            // If AppList is empty, an empty dictionary is stored and Manage retries every half
            // second.
            AccessTokenList = accessTokenList;
        }
        /// <summary>
        /// 获取单个Access Token。
        /// </summary>
        /// <returns></returns>
        private ELVOBEXAccessToken GetAccessToken(ELVOBEXAppInfo appUser){
            // Uses the same login path as GetAccessCode; only the JSON body tells this token
            // request from the code request.
            string getAccessURL = HttpHelper.CombinePath(Config.ServerAddress, "/ELVOBEX/login");
            ELVOBEXAccessToken accessToken = null;
            try {

                // 先获取AccessCode
                string accessCode = GetAccessCode(appUser);
                // Without an AccessCode there is no signature to send, so the app gets no token
                // this round.
                if (String.IsNullOrEmpty(accessCode)) { return null; }

                // 请求Access Token
                JObject jObject = new JObject();
                jObject["UserName"] = appUser.AppID;
                jObject["AccessCode"] = accessCode;
                // The signature is computed from the app record and the fresh code, so each token
                // request needs a new code.
                jObject["LoginSignature"] = ELVOBEXUtil.GenerateLoginSignature(appUser, accessCode);
                Logger.GetRoot().Info(String.Format("准备在对接平台中获取access token：{0}", getAccessURL));
                System.Net.HttpWebResponse response = HttpHelper.CreatePostHttpResponseJson(getAccessURL, jObject.ToString(Newtonsoft.Json.Formatting.None),10000,null, null, null);
                if (response == null) {
                    Logger.GetRoot().Error("服务器无应答。");
                    return null;
                }
                String ret = HttpHelper.GetResponseString(response);
                Logger.GetRoot().Info("已收到对接平台的access token应答。");
                if (String.IsNullOrEmpty(ret)) {
                    Logger.GetRoot().Error("无应答内容。");
                    return null;
                }

                // 分析内容
                JObject result = JObject.Parse(ret);
                // A reply without a non-empty AccessToken field leaves the result null; any
                // exception is logged and also yields null.
                if (result["AccessToken"] != null && result["AccessToken"].ToString() != "") {
                    accessToken = new ELVOBEXAccessToken();
                    accessToken.AppID = appUser.AppID;
                    accessToken.Token = result["AccessToken"].ToString();
                }

            } catch (Exception ex) {
                Logger.GetRoot().Error("获取对接平台的access token时出现错误。", ex);
            }
            return accessToken;
        }
        /// <summary>
        /// 获取AccessCode。
        /// </summary>
        /// <returns></returns>
        private string GetAccessCode(ELVOBEXAppInfo appUser) {
            string getAccessCodeURL = HttpHelper.CombinePath(Config.ServerAddress, "/ELVOBEX/login");
            String accessCode = null;
            try {

                // 请求AccessCode
                Logger.GetRoot().Info(String.Format("准备在对接平台中获取AccessCode：{0}", getAccessCodeURL));
                // The code request posts an empty body to the login path.
                System.Net.HttpWebResponse response = HttpHelper.CreatePostHttpResponseJson(getAccessCodeURL, "",10000,null, null, null);
                if (response == null) {
                    Logger.GetRoot().Error("服务器无应答。");
                    return null;
                }
                String ret = HttpHelper.GetResponseString(response);
                Logger.GetRoot().Info("已收到对接平台的AccessCode应答。");
                if (String.IsNullOrEmpty(ret)) {
                    Logger.GetRoot().Error("无应答内容。");
                    return null;
                }

                // 分析内容
                JObject result = JObject.Parse(ret);
                // If the reply has no AccessCode field, this throws; the catch logs it and null is
                // returned.
                accessCode = result["AccessCode"].ToString();

            } catch (Exception ex) {
                Logger.GetRoot().Error("获取对接平台的AccessCode时出现错误。", ex);
            }
            return accessCode;
        }
        /// <summary>
        /// 退出登录接口。
        /// </summary>
        private static Boolean ExitLogin() {
            string exitLoginURL = HttpHelper.CombinePath(Config.ServerAddress, "/ELVOBEX/logout");
            Boolean isSucceed = false;
            try {

                // 请求
                Logger.GetRoot().Info(String.Format("准备退出对接平台登录：{0}", exitLoginURL));
                // Posted as a form request with an empty body, unlike the JSON login calls.
                System.Net.HttpWebResponse response = HttpHelper.CreatePostHttpResponse(exitLoginURL, "", 10000, "application/x-www-form-urlencoded", null, null, null, null);
                if (response == null) {
                    Logger.GetRoot().Error("服务器无应答。");
                    return false;
                }
                String ret = HttpHelper.GetResponseString(response);
                if (String.IsNullOrEmpty(ret)) {
                    Logger.GetRoot().Error("无应答内容。");
                    return false;
                }
                Logger.GetRoot().Info("退出对接平台登录的应答：" + ret);

                // 分析内容
                JObject result = JObject.Parse(ret);
                // Success is a code field equal to "0"; any other code logs the status field. A
                // missing field throws and is caught, returning false.
                if (result["code"].ToString() == "0") {
                    Logger.GetRoot().Info("退出对接平台登录成功" + ret);
                    isSucceed = true;
                } else {
                    Logger.GetRoot().Error("退出对接平台登录失败：" + result["status"].ToString());
                }

            } catch (Exception ex) {
                Logger.GetRoot().Error("退出对接平台登录时出现错误。", ex);
            }
            return isSucceed;
        }
        #endregion










        #region IDisposable 成员
        /// <summary>
        ///  停止AccessToken管理器。
        /// </summary>
        public void Dispose(){
            // Delegates to the static Stop, so it stops whichever instance _manager holds.
            Stop();
        }
        #endregion
    }
}
