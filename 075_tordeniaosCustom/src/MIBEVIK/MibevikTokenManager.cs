/*
 * Keeps a cache of login tokens for the entries in MibevikUtil.AppList, using one shared manager
 * instance per process. GetManager creates the manager and starts it. Start fetches every token
 * and then launches a thread running Manage. That thread polls every 500 ms and calls Refresh to
 * rebuild the whole cache shortly before the recorded expiry. GetAccessToken serves tokens from
 * the cache and falls back to UpdateAccessToken, which logs in for a single appid. Stop only
 * clears the running flag, so the next GetManager call builds and starts a fresh instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;
using tordenia.os.Util;

namespace tordenia.os.Custom.MIBEVIK
{
    /// <summary>
    /// 交通委的token管理器
    /// </summary>
    public class MibevikTokenManager
    {

        #region 属性、字段

        private static MibevikTokenManager _manager;
        private static readonly object _managerLock = new object();

        /// <summary>
        /// 获取一个值，该值指示管道是否正在运行
        /// </summary>
        private bool _isRunning = false;

        /// <summary>
        /// 获取或设置AccessToken集合
        /// </summary>
        public Dictionary<string, MibevikTokenRespone> AccessTokenList { get; set; }

        /// <summary>
        /// 获取或设置提前多少时间刷新AccessToken
        /// </summary>
        private int? _aheadOfTimeOnRefreshAccessToken;

        /// <summary>
        /// 获取或设置提前多少时间刷新AccessToken，单位：秒，默认60。
        /// </summary>
        public int AheadOfTimeOnRefreshAccessToken
        {
            // Resolved once and then kept. The default of 60 is assigned before the config is
            // read, so a missing or unparsable value still yields 60. For example, "120" gives 120
            // and "abc" gives 60.
            get
            {
                if (!_aheadOfTimeOnRefreshAccessToken.HasValue)
                {
                    _aheadOfTimeOnRefreshAccessToken = 60;
                    try
                    {
                        if (!string.IsNullOrEmpty(tordenia.os.Util.Config.Get("Mibevik.AheadOfTimeOnRefreshToken")))
                        {
                            _aheadOfTimeOnRefreshAccessToken = int.Parse(tordenia.os.Util.Config.Get("Mibevik.AheadOfTimeOnRefreshToken"));
                        }
                    }
                    catch (Exception)
                    { 
                        //屏蔽异常
                    }
                }

                return _aheadOfTimeOnRefreshAccessToken.Value;
            }
        }

        /// <summary>
        /// 获取或设置，上一次token的应该失效的时间
        /// </summary>
        private DateTime _expireTime = DateTime.Now;

        /// <summary>
        /// _lockObject serializes whole Refresh runs, while _tokenListLock guards every read and
        /// swap of AccessTokenList.
        /// </summary>
        private object _lockObject = new object();
        private object _tokenListLock = new object();

        #endregion

        #region 构造、初始化
        /// <summary>
        /// 初始化全局接口调用凭据(AccessToken)的管理器。
        /// </summary>
        private MibevikTokenManager()
        {
        }
        #endregion

        #region 公开方法

        /// <summary>
        /// A new instance is created when none exists, after Stop, or when Start returned early
        /// without setting _isRunning. A failed start is therefore retried on the next call.
        /// </summary>
        public static MibevikTokenManager GetManager()
        {
            lock (_managerLock)
            {
                if (_manager == null || !_manager._isRunning)
                {
                    _manager = new MibevikTokenManager();
                    _manager.Start();
                }
            }
            return _manager;
        }

        /// <summary>
        /// 刷新所有凭据
        /// </summary>
        public void Refresh()
        {
            try
            {
                lock (_lockObject)
                {
                    // The time is captured before the network calls, so expiry is measured from
                    // when the refresh began. With TimeOut 7200 at 10:00:00, _expireTime becomes
                    // 12:00:00 however long the logins take.
                    DateTime current = DateTime.Now;

                    GetAllAccessToken();
                   

                    if (AccessTokenList != null && AccessTokenList.Count > 0)
                    {
                        // The first entry's TimeOut sets a single expiry for every cached token.
                        this._expireTime = current.AddSeconds(AccessTokenList.First().Value.TimeOut);
                        tordenia.os.Util.Logger.GetRoot().Info(string.Format("下一次刷新token的时间大概在：{0}", tordenia.os.Util.DateUtil.Format(this._expireTime)));
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("刷新token时出现错误。", ex);
            }
        }

        /// <summary>
        /// 停止全局接口调用凭据(AccessToke)的计划任务
        /// </summary>
        public static void Stop()
        {
            if (_manager == null)
            {
                return;
            }

            Logger.GetRoot().Info("交通局平台的token管理器正在停止中......");

            // The Manage loop sees the flag within about 500 ms and exits.
            _manager._isRunning = false;
        }


        /// <summary>
        /// 获取凭据。
        /// </summary>
        /// <param name="appid">对父平台申请的，具有唯一性</param>
        public MibevikTokenRespone GetAccessToken(string appid)
        {
            // A cached token is returned without checking its expiry; renewal is left to the
            // background thread.
            lock (_tokenListLock)
            {
                if (AccessTokenList != null && AccessTokenList.ContainsKey(appid))
                {
                    return AccessTokenList[appid];
                }
            }

            // An appid absent from MibevikUtil.AppList yields null rather than a failed result.
            return UpdateAccessToken(appid); 
        }

        public MibevikTokenRespone UpdateAccessToken(string appid)
        {
            // An unknown appid gives null.
            if (!MibevikUtil.AppList.ContainsKey(appid))
            {
                return null;
            }

            var appUser = MibevikUtil.AppList[appid];

            MibevikTokenRespone accesstoken = GetAccessToken(appUser);

            // Only a response with ResultCode 0 is cached, but a failed response is still returned
            // to the caller.
            if (accesstoken != null && accesstoken.ResultCode == 0)
            {
                lock (_tokenListLock)
                {
                    if (AccessTokenList == null)
                    {
                        AccessTokenList = new Dictionary<string, MibevikTokenRespone>();
                    }
                    if (AccessTokenList.ContainsKey(appid))
                    {
                        AccessTokenList[appid] = accesstoken;
                    }
                    else
                    {
                        AccessTokenList.Add(appid, accesstoken);
                    }
                }
            }

            return accesstoken;
        }

        #endregion

        #region 私有方法
        /// <summary>
        /// 启动
        /// </summary>
        private void Start()
        {
            //不存在已经获取完成的AccessToken。说明第一次执行相关逻辑。
            if (AccessTokenList == null)
            {
                //先获取所有凭据，如果获取token时出错，管理器将不被启动
                try
                {
                    GetAllAccessToken();
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error("获取token时出现错误，交通局平台的token管理器无法启动。", ex);
                    return;
                }
            }

            // The flag is set only after the initial fetch did not throw, which lets GetManager
            // recognise a failed start.
            this._isRunning = true;

            // A new Thread is a foreground thread by default, so it keeps the process alive until
            // Stop ends the loop.
            Thread thread = new Thread(Manage);
            thread.Start();

            Logger.GetRoot().Info("交通局平台的token管理器已启动。");
        }
        /// <summary>
        /// 管理全局接口调用凭据(AccessToken)的计划任务的主方法
        /// </summary>
        private void Manage()
        {
            // Start never calls Refresh, so _expireTime still holds the construction time. With
            // the default 60, the first check after this sleep passes, and the cache is rebuilt
            // about 60.5 s after start.
            Thread.Sleep(this.AheadOfTimeOnRefreshAccessToken * 1000);

            while (_isRunning)
            {
                Thread.Sleep(500);
                // With an expiry of 12:00:00 and an ahead time of 60, refreshing begins at
                // 11:59:00. An empty list leaves _expireTime unchanged, so Refresh is retried on
                // every 500 ms pass.
                if (AccessTokenList == null || AccessTokenList.Count == 0 || DateTime.Now >= this._expireTime.AddSeconds(-this.AheadOfTimeOnRefreshAccessToken))
                {
                    Refresh();

                }
            }

            Logger.GetRoot().Info("交通局的token管理器已停止。");
        }


        /// <summary>
        /// 获取所有凭据
        /// </summary>
        private void GetAllAccessToken()
        {
            // Tokens are collected into a separate dictionary and swapped in under the lock, so
            // readers never see a half-filled cache. Apps whose login failed are left out.
            var temp = new Dictionary<string, MibevikTokenRespone>();
            lock (MibevikUtil.AppList)
            {
                if (MibevikUtil.AppList.Count > 0)
                {
                    foreach (var appinfo in MibevikUtil.AppList.Values)
                    {
                        // Entries that repeat an AppKey are logged in only once.
                        if (temp.ContainsKey(appinfo.AppKey))
                        {
                            continue;
                        }

                        MibevikTokenRespone accesstoken = GetAccessToken(appinfo);
                        //可能会出现接口调用失败，失败原因请根据返回errcode说明
                        if (accesstoken != null && accesstoken.ResultCode == 0)
                        {
                            temp.Add(appinfo.AppKey, accesstoken);
                        }
                    }
                }
            }
            lock (_tokenListLock)
            {
                AccessTokenList = temp;
            }
        }


        /// <summary>
        /// 获取凭据
        /// </summary>
        private MibevikTokenRespone GetAccessToken(Util.AppUserInfo appUser)
        {
            // On success result stays null. A non-null value marks a request failure, and that
            // skips the parsing step.
            MibevikTokenRespone result = null;

            Dictionary<string, string> dict = new Dictionary<string, string>();
            string url = MibevikConfig.UploadHostAddress+"park/login";

            MibevikLoadRequest request = new MibevikLoadRequest();
            dict.Add("pno", "mibevik_park");
            dict.Add("secret", appUser.AppSecret);
            string data = string.Format("pno={0}&secret={1}",appUser.AppKey, appUser.AppSecret);
            // The signature is the MD5 of the secret, a fixed digit string and the pno/secret form
            // string, joined in that order.
            string sign = appUser.AppSecret +  "20190716093141191" + data;
            request.Sign = tordenia.os.Util.SecurityUtil.MD5Encrypt32(sign);
            request.Pno = "mibevik_park";
            request.Token = "";
            LoadData pData = new LoadData();
            pData.Pno = appUser.AppKey;
            pData.Secret = appUser.AppSecret;
            request.DataItems = pData;
            

            HttpWebResponse httpGetResponse = null;
            string json = null;
            try
            {
                json = MibevikUtil.ConvertToString(request);
                Logger.GetRoot().Debug(string.Format("正在请求登录 url:{0}", url));
                httpGetResponse = HttpHelper.CreatePostHttpResponse(url, json, MibevikConfig.LoadTimeout, "application/json", null, null, null, null);
                Logger.GetRoot().Debug("返回数据：\r\n" + httpGetResponse);
                
            }
            catch(WebException web_ex)
            {
                Logger.GetRoot().Error("登录请求失败", web_ex);
                // Request failures become a response built with 1 and the message, so callers get
                // a result object instead of an exception.
                result = new MibevikTokenRespone(1, web_ex.Message);
            }
            catch ( Exception ex)
            {
                Logger.GetRoot().Error("登录请求失败", ex);
                result = new MibevikTokenRespone(1, "登录请求失败");
            }

            try
            {
                if (result == null)
                {
                    // The body is parsed only when the request succeeded, and a parse error is
                    // likewise turned into a response built with 1.
                    var httpGetResponseString = tordenia.os.Util.HttpHelper.GetResponseString(httpGetResponse);
                    Logger.GetRoot().Debug("返回数据：\r\n" + httpGetResponseString);
                    result = ObjectFactory.JsonDeserialize<MibevikTokenRespone>(httpGetResponseString);
                }
            }
            catch (Exception ex)
            {
                
                Logger.GetRoot().Error("无法解析登录请求的结果:\r\n", ex);
                result = new MibevikTokenRespone(1, "无法解析登录请求的结果");
            }

            return result;
        }

        #endregion


    }
}
