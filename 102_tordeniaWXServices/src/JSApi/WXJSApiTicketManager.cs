/*
 * Keeps a per-account cache of WeChat JS-API tickets fresh and serves it to page code. GetManager
 * builds the single instance and calls Start. Start loads the authorizer list in third-party mode,
 * fetches an initial ticket and launches a thread running Manage. Manage wakes every second,
 * refreshes cached tickets that are close to expiry through Refresh, and drops entries for
 * cancelled authorizers. Refresh runs GetJSApiTicket under a lock; GetJSApiTicket picks the
 * matching access token, calls GetJSApiTicketFromWX and stores the parsed ticket that JSApiTicket
 * later reads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using tordenia.Util;
using tordenia.CATone.WSModel;
using System.Threading;
using System.Net;
using Newtonsoft.Json;
using System.Collections.Concurrent;
using tordenia.WXServices.AccessToken;
using System.Web;
using System.Web.Configuration;

namespace tordenia.WXServices.JSApi
{   
    /// <summary>
    /// 与网页JS相关的JSApiTicket的管理员，入口函数<see cref="GetManager"/>
    /// </summary>
    public class WXJSApiTicketManager
    {
        /// <summary>
        /// 获取JSApiTicket的接口地址
        /// </summary>
        private const string JSAPI_TICKET_URL = "https://api.weixin.qq.com/cgi-bin/ticket/getticket?access_token={0}&type=jsapi";
        /// <summary>
        /// Optional URL template used in place of JSAPI_TICKET_URL, with {0} receiving the access
        /// token. GetJSApiTicketFromWX uses it only when
        /// WXAccessTokenManager.IsGetWxTokenFromSpecifiedService is true and this value is
        /// non-empty.
        /// </summary>
        public static string Address4GetWxJSApiTicket { get; set; }
        /// <summary>
        /// 支付相关的JSApiTicket状态锁
        /// </summary>
        private object _lockJsApiTicket = new object();
        /// <summary>
        /// JSApiTicket实例
        /// </summary>
        public WXJSApiTicket JSApiTicket
        {
            // Only reads the cache and never fetches. The key is WXPayUtil.AppID, or
            // "auth_{AppId}" when the session holds a WXThirdPartyPageAuthInfo. Null comes back
            // when nothing is stored under that key.
            get 
            {
                string appIdKey = WXPayUtil.AppID;
                if (HttpContext.Current != null)
                {
                    WXServices.ThirdParty.WXThirdPartyPageAuthInfo info = HttpContext.Current.Session["WXThirdPartyPageAuthInfo"] as WXServices.ThirdParty.WXThirdPartyPageAuthInfo;
                    if (info != null)
                    {
                        appIdKey = string.Format("auth_{0}", info.AppId);
                    }
                }
                WXJSApiTicket jsApiTicket = null;
                WXJSApiTicketDic.TryGetValue(appIdKey, out jsApiTicket);
                return jsApiTicket; 
            }
        }
        //提前X秒更新JSApiTicket
        private int? _aheadOfTimeOnRefreshJSApiTicket = null;
        /// <summary>
        /// JSApiTicket管理员中提前X秒更新JSApiTicket
        /// </summary>
        public int AheadOfTimeOnRefreshJSApiTicket
        {
            // Read once from the AheadOfTimeOnRefreshJSApiTicket config key and then cached; any
            // exception while reading or parsing falls back to 5. With ExpiresIn 7200 and the
            // default 5, a ticket is refreshed once it is 7195 seconds old.
            get 
            {
                if (!_aheadOfTimeOnRefreshJSApiTicket.HasValue)
                {
                    try
                    {
                        _aheadOfTimeOnRefreshJSApiTicket = int.Parse(Util.Config.Get("AheadOfTimeOnRefreshJSApiTicket"));
                    }
                    catch (Exception)
                    {
                        _aheadOfTimeOnRefreshJSApiTicket = 5;
                    }
                }
                return _aheadOfTimeOnRefreshJSApiTicket.Value; 
            }
        }

        /// <summary>
        /// Set by Start when it reaches the thread launch and cleared by Stop; Manage keeps looping
        /// only while it is true.
        /// </summary>
        private bool _isRunning = false;

        /// <summary>
        /// Keyed by WXPayUtil.AppID for the operator's own account and by "auth_{AuthorizerAppId}"
        /// for authorized accounts. GetJSApiTicket writes it, Manage prunes it and JSApiTicket
        /// reads it.
        /// </summary>
        private volatile ConcurrentDictionary<string, WXJSApiTicket> _wxJSApiTicketDic = new ConcurrentDictionary<string, WXJSApiTicket>();
        /// <summary>
        /// 微信公众号与共享的JSApiTicket的字典
        /// </summary>
        private ConcurrentDictionary<string, WXJSApiTicket> WXJSApiTicketDic
        {
            get
            {
                return _wxJSApiTicketDic;
            }
        }
        /// <summary>
        /// 微信开放平台授权的公众号的授权合法的AppId及RefreshToken的列表
        /// </summary>
        public List<ResultData> AuthorizerInfoModels { get; set; }
        #region ------ 单件实现 ------
        private static WXJSApiTicketManager _wxJSApiTicketManager=null;
        private static object _managerLock = new object();
        /// <summary>
        /// 获取WXJSApiTicketManager单件实例
        /// </summary>
        /// <returns></returns>
        public static WXJSApiTicketManager GetManager()
        {
            // Double-checked locking: once the instance exists, the outer test skips the lock.
            // Start is therefore attempted only on the call that finds the instance null; later
            // calls return the instance as it is, whether it is running or not.
            if (_wxJSApiTicketManager == null)
            {
                lock (_managerLock)
                {
                    if (_wxJSApiTicketManager == null)
                        _wxJSApiTicketManager = new WXJSApiTicketManager();
                    if (!_wxJSApiTicketManager._isRunning)
                        _wxJSApiTicketManager.Start();
                }
            }
            return _wxJSApiTicketManager;
        }
        /// <summary>
        /// JSApiTicketManager构造器
        /// </summary>
        private WXJSApiTicketManager()
        {
        }
        #endregion

        /// <summary>
        /// 启动WeChat Subscription Appication的JSApiTicket的管理员
        /// </summary>
        private void Start()
        {
            // When WxTokenServerType is "2", Start returns at once: _isRunning stays false, no
            // thread starts and nothing is fetched here.
            if("2".Equals(WXAccessTokenManager.WxTokenServerType))
            {
                return;
            }
            if (!_isRunning)
            {
                try
                {
                    // In third-party mode the authorizer list is loaded once for
                    // WXPayUtil.ComponentAppId. An initial ticket is fetched only for the
                    // authorizer named in the current session, if any; other authorizers get no
                    // entry here.
                    if (WXPayUtil.IsThirdParty)
                    {
                        var service = ObjectFactory.GetWebService<tordenia.CATone.WSProxy.CAToneWxPlatformService.WxPlatformService>();
                        var response = service.GetAuthorizerInfoList(WXPayUtil.ComponentAppId);
                        AuthorizerInfoModels = new List<ResultData>(response.List);
                        if (HttpContext.Current != null && HttpContext.Current.Session["WXThirdPartyPageAuthInfo"] != null)
                        {
                            WXServices.ThirdParty.WXThirdPartyPageAuthInfo info = HttpContext.Current.Session["WXThirdPartyPageAuthInfo"] as WXServices.ThirdParty.WXThirdPartyPageAuthInfo;
                            GetJSApiTicket(string.Format("auth_{0}", info.AppId));
                        }
                    }
                    else
                    {
                        //初始化时先获取JSApiTicket
                        GetJSApiTicket(WXPayUtil.AppID);
                    }
                }
                catch (Exception e)
                {
                    // Any failure is logged, and Start returns before setting _isRunning, so no
                    // refresh thread starts.
                    Logger.GetRoot().Error("获取微信公众号jsapi_ticket时出现错误，管理员无法启动。", e);
                    return;
                }
            }
            // The flag is set before the thread starts, so Manage's first loop test sees true.
            _isRunning = true;
            // A new Thread is a foreground thread by default, so this loop keeps the process alive
            // until Stop clears the flag.
            Thread thread = new Thread(new ThreadStart(Manage));
            thread.Start();
            Logger.GetRoot().Info("微信公众号jsapi_ticket管理已启动。");
        }

        /// <summary>
        /// 检查当前的JSApiTicket是否将在AheadOfTimeOnRefreshJSApiTicket秒以内过期，
        /// 如果是则获取新的JSApiTicket，
        /// 如果否则什么都不做
        /// </summary>
        private void Manage()
        {
            // Each pass sleeps one second first. Stop therefore takes effect after at most about a
            // second plus any refresh already in progress.
            while (_isRunning)
            {
                Thread.Sleep(1000);
                WXJSApiTicket jsApiTicket = null;
                string appIdKey = "";
                Exception temp;
                // Own account: a missing ticket, or one whose age has reached ExpiresIn minus the
                // lead time, triggers Refresh. A fetch that returns null stores nothing, so it is
                // tried again on the next pass.
                if (!WXPayUtil.IsThirdParty)
                {
                    //运营微信公众号
                    try
                    {
                        WXJSApiTicketDic.TryGetValue(WXPayUtil.AppID, out jsApiTicket);
                        if (jsApiTicket == null || (DateTime.Now - jsApiTicket.CTime).TotalSeconds >= jsApiTicket.ExpiresIn - AheadOfTimeOnRefreshJSApiTicket)
                        {
                            Refresh(WXPayUtil.AppID);
                        }
                    }
                    catch (Exception e)
                    {
                        temp = e;
                        Logger.GetRoot().Error(string.Format("检查更新微信公众号{0}的jsapi_ticket异常:{1}", WXPayUtil.AppID, temp.Message), temp);
                    }
                }
                //第三方推广微信公众号
                if (AuthorizerInfoModels != null)
                {
                    // Each item is cast to WxAuthorizerInfoModel. A failed cast or any other error
                    // is logged for that item only, and the rest of the list is still checked.
                    foreach (var item in AuthorizerInfoModels)
                    {
                        try
                        {
                            tordenia.CATone.WSModel.WxAuthorizerInfoModel authorizerInfoModel = (tordenia.CATone.WSModel.WxAuthorizerInfoModel)item;
                            //形如:auth_{AppId}
                            appIdKey = string.Format("auth_{0}", authorizerInfoModel.AuthorizerAppId);
                            // A cancelled authorizer has its ticket removed from the cache on
                            // every pass.
                            if (authorizerInfoModel.AuthStatus == (int)WXServices.ThirdParty.WXAuthorizationStatus.Cancel)
                            {
                                WXJSApiTicketDic.TryRemove(appIdKey, out jsApiTicket);
                                continue;
                            }
                            // Unlike the own-account branch, a key with no cached ticket is not
                            // fetched here; only existing entries are refreshed.
                            if (WXJSApiTicketDic.TryGetValue(appIdKey, out jsApiTicket))
                            {
                                if (jsApiTicket != null)
                                {
                                    if ((DateTime.Now - jsApiTicket.CTime).TotalSeconds >= jsApiTicket.ExpiresIn - AheadOfTimeOnRefreshJSApiTicket)
                                    {
                                        Refresh(appIdKey);
                                    }
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            temp = e;
                            Logger.GetRoot().Error(string.Format("检查更新微信公众号{0}的jsapi_ticket异常:{1}", WXPayUtil.AppID, temp.Message), temp);
                        }
                        // Short pause between authorizers.
                        Thread.Sleep(1);
                    }
                }
            }
            Logger.GetRoot().Info("微信公众号jsapi_ticket管理员已停止。");
        }

        /// <summary>
        /// 获取新的JSApiTicket并暂存
        /// </summary>
        /// <param name="appIdKey"></param>
        /// <returns></returns>
        private WXJSApiTicket GetJSApiTicket(string appIdKey)
        {
            // In debug configuration an empty ticket is returned and nothing is cached.
            if (Config.IsDebug)
            {
                return new WXJSApiTicket();
            }
            string accessToken = "";
            // A third-party key such as "auth_wx123" is split on '_', and its second segment,
            // "wx123", selects the authorizer token. Keys without an underscore use the operator's
            // own access token.
            if (WXPayUtil.IsThirdParty && appIdKey.Contains("_"))
            {
                ThirdParty.WXAuthorizerAccessToken authorizerAccessToken = ThirdParty.WXAuthorizationManager.Instance.GetAuthorizerAccessToken(appIdKey.Split('_')[1]);
                // A nonzero ErrCode on the authorizer token ends the call with null, and nothing
                // is cached.
                if (authorizerAccessToken.ErrCode != 0)
                {
                    Logger.GetRoot().Error(string.Format("获取微信公众号{0}的jsapi_ticket，作为第三方平台型服务获取授权接口调用令牌无效authorizerAccessToken", appIdKey));
                    return null;
                }
                accessToken = authorizerAccessToken.AuthorizerAccessToken;
            }
            else
            {
                // If WXAccessTokenManager has no token, the call returns null without requesting a
                // ticket.
                WXAccessToken wxAccessToken = WXAccessTokenManager.GetManager().AccessToken;
                if (wxAccessToken == null)
                {
                    Logger.GetRoot().Error(string.Format("获取微信公众号{0}的jsapi_ticket，获取不到AccessToken", WXPayUtil.AppID));
                    return null;
                }
                accessToken = wxAccessToken.Token;
            }
            Logger.GetRoot().Info(string.Format("正在根据access token获取微信公众号jsapi_ticket：{0}, {1}",
                appIdKey, HttpContext.Current == null ? "" : HttpContext.Current.Request.Url.OriginalString));
            var respJsonStr = GetJSApiTicketFromWX(accessToken);
            // An empty response returns null and leaves any existing cache entry in place.
            if (string.IsNullOrEmpty(respJsonStr))
            {
                Logger.GetRoot().Error(string.Format("获取公众号号{0}的JSApiTicket异常:发序列化数据为空字符串", appIdKey));
                return null;
            }
            WXJSApiTicket jsApiTicket = null;
            jsApiTicket = ObjectFactory.JsonDeserialize<WXJSApiTicket>(respJsonStr);
            // Every parsed response is stamped with the current time and replaces the previous
            // entry, whatever its ErrCode. The age checks in Manage measure from this CTime.
            if (jsApiTicket != null)
            {
                jsApiTicket.CTime = DateTime.Now;
                WXJSApiTicketDic.AddOrUpdate(appIdKey, jsApiTicket, (key, oldValue) => jsApiTicket);
            }
            return jsApiTicket;
        }

        /// <summary>
        /// 刷新JSApiTicket
        /// </summary>
        /// <param name="appIdKey"></param>
        public void Refresh(string appIdKey)
        {
            WXJSApiTicket jsApiTicket = null;
            try
            {
                // Both the Manage thread and outside callers come through here, so only one fetch
                // runs at a time.
                lock (_lockJsApiTicket)
                {
                    jsApiTicket = GetJSApiTicket(appIdKey);
                    // For keys that do not start with "auth_", a returned ticket with ErrCode
                    // 40001 makes the manager call ResetAccessToken on WXAccessTokenManager before
                    // any later fetch.
                    if (jsApiTicket != null && jsApiTicket.ErrCode == 40001&&!appIdKey.StartsWith("auth_"))
                    {
                        WXAccessTokenManager.GetManager().ResetAccessToken();
                    }
                }
            }
            catch (Exception e)
            {
                // Exceptions are logged and not rethrown, so callers, including the Manage loop,
                // carry on. The log shows WXPayUtil.AppID when the key is empty.
                Logger.GetRoot().Error(string.Format("刷新微信公众号{0}的jsapi_ticket时出现错误。", string.IsNullOrEmpty(appIdKey) ? WXPayUtil.AppID : appIdKey), e);
            }
        }

        /// <summary>
        /// 连接微信维护的获取JSApiTicket地址
        /// </summary>
        /// <param name="accessToken">有效的微信公众号的AccessToken</param>
        /// <returns></returns>
        private static string GetJSApiTicketFromWX(string accessToken)
        {
            string url = null;
            if (WXAccessTokenManager.IsGetWxTokenFromSpecifiedService && !string.IsNullOrEmpty(Address4GetWxJSApiTicket))
            {
                url = string.Format(Address4GetWxJSApiTicket, accessToken);
            }
            else
            {
                url = string.Format(JSAPI_TICKET_URL, accessToken);
            }

            HttpWebResponse response = null;
            try
            {
                // A request exception is logged here, and execution continues with a null response
                // passed to HttpHelper.GetResponseString.
                response = HttpHelper.CreateGetHttpResponse(url, 10000, null, null);
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error("获取微信公众号jsapi_ticket时出现错误。", e);
            }
            var res = HttpHelper.GetResponseString(response);
            Logger.GetRoot().Info(string.Format("根据access token获取微信公众号jsapi_ticket：\r\n{0}", res));
            return res;
        }

        /// <summary>
        /// 停止WeChat Subscription Appication的JSApiTicket的管理员
        /// </summary>
        public static void Stop()
        {
            // Stop only clears the flag and does not wait for the thread. The instance stays in
            // place, so a later GetManager call returns it without starting it again.
            if(_wxJSApiTicketManager==null)
            {
                return;
            }
            Logger.GetRoot().Info("微信公众号jsapi_ticket管理正在停止中......");
            _wxJSApiTicketManager._isRunning = false;
        }
    }
}
