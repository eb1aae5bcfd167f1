/*
 * Keeps one process-wide WeChat access token current for the configured app. GetManager creates
 * the manager and calls Start, which fetches a first token synchronously and then starts a
 * background thread running Manage. Manage wakes every 500 ms and calls Refresh once the token is
 * missing, empty, or within AheadOfTimeOnRefreshAccessToken seconds of its ExpiresIn. Refresh
 * fetches and swaps the token under a lock, and in most modes also refreshes the JS API ticket.
 * Tokens come from the public endpoint, from a configured URL template, or from a configured
 * server that returns a JSON envelope.
 */
using System;
using System.Net;
using log4net;
using tordenia.Util;
using tordenia.WXServices.JSApi;
using tordenia.WXServices;
using tordenia.WXServices.User;

namespace tordenia.WXServices.AccessToken
{
    public class WXAccessTokenManager
    {
        #region 非静态成员及方法
        /// <summary>
        /// 是否处于运行状态
        /// </summary>
        private bool _isRunning = false;

        /// <summary>
        /// ACCESS TOKEN相关
        /// </summary>
        private const string TOKEN_URL = @"https://api.weixin.qq.com/cgi-bin/token?grant_type=client_credential&appid={0}&secret={1}";

        /// <summary>
        /// Milliseconds of sleep counted since the current token was stored; Manage advances it and
        /// a successful Refresh sets it back to zero.
        /// </summary>
        private int _pastTime = 0;
        /// <summary>
        /// Static, so fetch-and-swap is serialized even if GetManager has replaced the instance.
        /// </summary>
        private static object _lockAccessToken = new object();

        private WXAccessToken _accessToken;
        /// <summary>
        /// Lead time in seconds, null until the AheadOfTimeOnRefreshAccessToken getter first reads
        /// config.
        /// </summary>
        private int? _aheadOfTimeOnRefreshAccessToken = null;

        private WXAccessTokenManager()
        {

        }

        /// <summary>
        /// 启动管理access token
        /// </summary>
        private void Start()
        {
            // When this returns, _isRunning stays false, so the next GetManager call builds a new
            // manager and tries again.
            if (WXUserUtil.AccessTokenClosed || string.IsNullOrEmpty(WXPayUtil.AppID))
                return;

            // If GetAccessToken returns null instead of throwing, startup still continues, and
            // Manage's null check calls Refresh on its first pass.
            if (AccessToken == null)
            {
                try
                {
                    Logger.GetRoot().Info(string.Format("初始化获取公众号{0}的access token......", WXPayUtil.AppID));
                    AccessToken = GetAccessToken();
                }
                catch (Exception ex)
                {
                    // No thread is started and _isRunning stays false.
                    Logger.GetRoot().Error(string.Format("获取公众号{0}的access token时出现错误:管理无法启动。", WXPayUtil.AppID), ex);

                    return;
                }
            }

            // The flag is set before the thread starts so that Manage's loop condition is true on
            // entry.
            _isRunning = true;
            var _thread = new System.Threading.Thread(Manage);
            _thread.Start();

            Logger.GetRoot().Info(string.Format("微信公众号{0}的access_token管理已启动。", WXPayUtil.AppID));
        }

        /// <summary>
        /// 管理access token
        /// </summary>
        private void Manage()
        {
            while (_isRunning)
            {
                try
                {
                    // Example: with ExpiresIn 7200 and the default lead of 600, Refresh runs when
                    // _pastTime reaches (7200-600)*1000 = 6,600,000 ms. Only sleep time is
                    // counted, not time spent inside Refresh.
                    System.Threading.Thread.Sleep(500);
                    _pastTime += 500;
                    
                    //access token是否过期
                    if (AccessToken == null ||
                        string.IsNullOrEmpty(AccessToken.Token) ||
                        _pastTime >= (AccessToken.ExpiresIn - AheadOfTimeOnRefreshAccessToken) * 1000
                       )
                    {
                        // A failed Refresh leaves _pastTime unchanged, so the condition stays true
                        // and another fetch is tried every 500 ms.
                        Refresh();
                    }
                }
                catch (Exception ex)
                {
                    // The error is logged and the loop continues; only _isRunning ends it.
                    Logger.GetRoot().Error(string.Format("检查更新微信公众号{0}的access_token:{1}", WXPayUtil.AppID, ex.Message), ex);
                }
            }

            Logger.GetRoot().Info(string.Format("微信公众号{0}的access_token管理已停止。", WXPayUtil.AppID));
        }

        #region 取得AccessToken

        /// <summary>
        /// Returns true only when a new token was stored. Public, so it can also be called outside
        /// the loop, for example after ResetAccessToken.
        /// </summary>
        public bool Refresh()
        {
            bool isChanged = false;
            if (WXUserUtil.AccessTokenClosed || string.IsNullOrEmpty(WXPayUtil.AppID))
            {
                return false;
            }

            try
            {
                Logger.GetRoot().Info(string.Format("正在刷新公众号{0}的access token...", WXPayUtil.AppID));

                // The lock covers both the fetch and the swap, so the loop and external callers
                // fetch one at a time.
                lock (_lockAccessToken)
                {
                    WXAccessToken tmp = GetAccessToken();

                    // A response with a nonzero ErrCode or an empty Token leaves the previous
                    // token in place.
                    if (tmp != null && tmp.ErrCode == 0 && string.IsNullOrEmpty(tmp.Token) == false)
                    {
                        this.AccessToken = tmp;
                        // Resetting here makes the expiry check in Manage measure from the arrival
                        // of the new token.
                        _pastTime = 0;
                        isChanged = true;

                        //如果配置access token的获取方式为：从指定服务器获取(获取到access token时，jsapi ticket已经生成)，则不需要手动刷新js ticket
                        if (!"2".Equals(WxTokenServerType))
                        {
                            WXJSApiTicketManager.GetManager().Refresh(WXPayUtil.AppID);
                        }
                    }
                }

                Logger.GetRoot().Info(string.Format("完成刷新公众号{0}的access token", WXPayUtil.AppID));
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("刷新公众号{0}的access token时出现错误", WXPayUtil.AppID), ex);
            }

            return isChanged;
        }

        /// <summary>
        /// 校验开发者ID和应用密钥后返回当前的access token
        /// </summary>
        public WXAccessToken GetAccessToken(string appId, string appSecret)
        {
            if (string.IsNullOrEmpty(appId))
            {
                throw new Exception("开发者ID为空");
            }
            if (appId != WXPayUtil.AppID)
            {
                throw new Exception("开发者ID不存在");
            }
            if (string.IsNullOrEmpty(appSecret))
            {
                throw new Exception("应用密钥为空");
            }
            if (appSecret != WXPayUtil.AppSecret)
            {
                throw new Exception("应用密钥错误");
            }

            return this.AccessToken;
        }

        /// <summary>
        /// In debug mode the token has ErrCode 0 but no Token, so Refresh does not store it.
        /// </summary>
        private WXAccessToken GetAccessToken()
        {
            if (Config.IsDebug)
            {
                return new WXAccessToken(){ErrCode=0};
            }

            string url = "";
            HttpWebResponse response = null;
            var result = new WXAccessToken();

            try
            {
                // When a configured server is used and its type is "2", the JSON envelope path is
                // taken. With any other type, Address4GetWxToken is a format template where {0} is
                // AppID and {1} is AppSecret. Otherwise TOKEN_URL is used.
                if (IsGetWxTokenFromSpecifiedService && !string.IsNullOrEmpty(Address4GetWxToken))
                {
                    if ("2".Equals(WxTokenServerType))
                    {
                        return GetAccessTokenFromTorraTra();

                    }
                    url = string.Format(Address4GetWxToken, WXPayUtil.AppID, WXPayUtil.AppSecret);

                }
                else
                {
                    url = string.Format(TOKEN_URL, WXPayUtil.AppID, WXPayUtil.AppSecret);
                }

                // Only creating the request is guarded here. Reading and deserializing the
                // response come later, so their exceptions pass up to Refresh or Start.
                response = HttpHelper.CreateGetHttpResponse(url);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("获取公众号{0}的access token时出现错误。", WXPayUtil.AppID), ex);

                return null;
            }

            var strGsonResult = HttpHelper.GetResponseString(response);
            Logger.GetRoot().Info(string.Format("已获取公众号{0}的access token响应", WXPayUtil.AppID));
            result = ObjectFactory.JsonDeserialize<WXAccessToken>(strGsonResult);
            result.CTime = DateTime.Now;

            return result;
        }

        /// <summary>
        /// 调用指定服务器的微信接口服务，获取access token
        /// </summary>
        /// <returns></returns>
        private WXAccessToken GetAccessTokenFromTorraTra()
        {
            var url = Address4GetWxToken;
            HttpWebResponse response = null;

            try
            {
                // The address is requested as it is; no placeholders are filled in.
                response = HttpHelper.CreateGetHttpResponse(url);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("从TorraTra获取公众号access token时出现错误：{0}", url), ex);

                return null;
            }

            var strGsonResult = HttpHelper.GetResponseString(response);
            Logger.GetRoot().Info(string.Format("已从TorraTra获取公众号access token响应:{0}", url));

            Newtonsoft.Json.Linq.JObject jsobj = Newtonsoft.Json.Linq.JObject.Parse(strGsonResult);
            WXAccessToken result = null;
            if (jsobj["ret"].ToString().ToLower() == "true")
            {
                result = new WXAccessToken();
                result.Token = jsobj["data"].ToString();
                var expireTime = DateUtil.FromTimestampToLocal(long.Parse(jsobj["expireTime"].ToString()));//ExpiresIn单位为秒，为过期时间与当前时间的差值
                // Turns the absolute expiry into remaining seconds so Manage's check works as it
                // does for the public endpoint. Example: an expireTime 7200 s ahead gives
                // ExpiresIn 7200.
                result.ExpiresIn = Convert.ToInt32((expireTime - DateTime.Now).TotalSeconds);
                result.CTime = DateTime.Now;
                result.ErrCode = 0;
            }

            return result;
        }

        /// <summary>
        /// 强制把access token置为空，导致时间差判断access token过期，以便重新获取access token
        /// </summary>
        public void ResetAccessToken()
        {
            // The object stays in place with a null Token, so Manage's empty-token check triggers
            // a Refresh within about 500 ms.
            if (this.AccessToken != null)
            {
                this.AccessToken.Token = null;
            }
        }
        #endregion
        #endregion

        #region 静态成员及方法
        /// <summary>
        /// 停止access token
        /// </summary>
        public static void Stop()
        {
            if (_wxAccessTokenManager != null)
            {
                Logger.GetRoot().Info(string.Format("微信公众号{0}的access_token管理正在停止中......", WXPayUtil.AppID));
                _wxAccessTokenManager._isRunning = false;
            }
        }

        /// <summary>
        /// Volatile so that GetManager's unlocked first check sees the published instance.
        /// </summary>
        private static volatile WXAccessTokenManager _wxAccessTokenManager = null;
        private static readonly object _lockManager = new object();

        /// <summary>
        /// 是否从特定服务器获取wx用户token
        /// </summary>
        public static bool IsGetWxTokenFromSpecifiedService { set; get; }
        /// <summary>
        /// 特定服务器的地址类型
        /// </summary>
        public static string WxTokenServerType { set; get; }

        /// <summary>
        /// 从特地服务器获取微信access token的服务地址
        /// </summary>
        public static string Address4GetWxToken { set; get; }

        /// <summary>
        /// Reads and writes are not locked, so a reader during Refresh may get the old or the new
        /// token.
        /// </summary>
        public WXAccessToken AccessToken
        {
            get
            {
                return this._accessToken;
            }
            set
            {
                this._accessToken = value;
            }
        }

        /// <summary>
        /// 比预定的提前量提前(秒)更新。
        /// 比如，access token的有效期本身是2小时，
        /// 此AheadOfTimeOnRefreshAccessToken设置为600，
        /// 则access token实际上是在1小时50分钟至2小时之间更新。
        /// </summary>
        public int AheadOfTimeOnRefreshAccessToken
        {
            // Config is read once. A missing or non-numeric value becomes 600, which is then
            // cached.
            get
            {
                if (_aheadOfTimeOnRefreshAccessToken == null)
                {
                    try
                    {
                        _aheadOfTimeOnRefreshAccessToken = int.Parse(Config.Get("AheadOfTimeOnRefreshAccessToken"));
                    }
                    catch (Exception)
                    {
                        _aheadOfTimeOnRefreshAccessToken = 600;
                    }
                }

                return (int)_aheadOfTimeOnRefreshAccessToken;
            }
        }

        /// <summary>
        /// Builds a new manager whenever there is none or the current one is not running, which
        /// includes after Stop or a failed Start. Start runs inside the lock, so concurrent callers
        /// wait for the first fetch.
        /// </summary>
        public static WXAccessTokenManager GetManager()
        {
            if (_wxAccessTokenManager == null || !_wxAccessTokenManager._isRunning)
            {
                lock (_lockManager)
                {
                    if (_wxAccessTokenManager == null || !_wxAccessTokenManager._isRunning)
                    {
                        _wxAccessTokenManager = new WXAccessTokenManager();
                        _wxAccessTokenManager.Start();
                    }
                }
            }
            

            return _wxAccessTokenManager;
        }
        #endregion
    }
}
