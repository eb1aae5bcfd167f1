/*
 * Keeps the component access_token for WXPayUtil.ComponentAppId in a static ConcurrentDictionary
 * and refreshes it on a background thread. Instance() lazily creates the single manager and starts
 * its thread. Manage then checks every two seconds whether the token is missing, empty or within
 * AheadOfTimeOnRefreshAccessToken seconds of expiry; if so it calls GetAccessToken, which fetches
 * from WeChat and caches the result only on success. The AccessToken getter reads the dictionary
 * and, on a miss, builds a token from the value WxPlatformService stores, without caching it.
 */
using tordenia.Util;
using tordenia.WXServices.AccessToken;
using log4net;
using Newtonsoft.Json;
using System;
using System.Collections.Concurrent;
using System.Threading;
using System.Web;
using tordenia.CATone.WSModel;
using tordenia.CATone.WSProxy.CAToneWxPlatformService;
using Newtonsoft.Json.Linq;
using tordenia.WXServices;

namespace tordenia.WXServices.ThirdParty
{
    /// <summary>
    /// 微信第三方平台 access_token 管理。
    /// </summary>
    public class WXComponentAccessTokenManager
    {
        /// <summary>
        /// 获取access token。WXPayUtil.ComponentAppId对应的access_token
        /// </summary>
        public WXAccessToken AccessToken
        {
            get
            {
                WXAccessToken wxAccessToken = null;
                // On a miss a new object is built on every read and is not put into the
                // dictionary. Until GetAccessToken succeeds, each read goes to the web service.
                if (!AccessTokenDic.TryGetValue(WXPayUtil.ComponentAppId, out wxAccessToken))
                {
                    var wxPlatformService = ObjectFactory.GetWebService<WxPlatformService>();
                    ResResult resResult = wxPlatformService.GetAccessToken(WXPayUtil.ComponentAppId);
                    WXComponentAccessTokenModel wxComponentAccessTokenModel = (WXComponentAccessTokenModel)resResult.Data;
                    wxAccessToken = new WXAccessToken();
                    // With no stored model, the token keeps an empty Token and the 2015 CTime,
                    // which the refresh check treats as expired.
                    if (wxComponentAccessTokenModel != null)
                    {
                        wxAccessToken.ErrCode = resResult.ErrCode;
                        wxAccessToken.ExpiresIn = wxComponentAccessTokenModel.ExpiresIn;
                        wxAccessToken.Token = wxComponentAccessTokenModel.ComponentAccessToken;
                        wxAccessToken.CTime = wxComponentAccessTokenModel.AccessTokenTime;
                    }
                }
                return wxAccessToken;
            }
        }

        /// <summary>
        /// 从配置获取在access_token过期多少秒之前，不再使用该access_token，以便重新获取一个新的access_token。
        /// </summary>
        public int AheadOfTimeOnRefreshAccessToken
        {
            get
            {
                int farwardS = 0;
                // Re-read from config on every access; a missing or non-numeric value gives 600.
                // Example: ExpiresIn 7200 with 600 means a refresh once the token is 6600 seconds
                // old.
                _aheadOfTimeOnRefreshAccessToken = int.TryParse(Config.Get("AheadOfTimeOnRefreshAccessToken"), out farwardS) ? farwardS : 600;
                return (int)_aheadOfTimeOnRefreshAccessToken;
            }
        }

        /// <summary>
        /// 微信第三方平台 AccessToken 的字典。
        /// </summary>
        public static ConcurrentDictionary<string, WXAccessToken> AccessTokenDic
        {
            get
            {
                //双if + lock
                if (_wxAccessTokenDic == null)
                    lock (_wxAccessTokenLock)
                        if (_wxAccessTokenDic == null)
                            _wxAccessTokenDic = new ConcurrentDictionary<string, WXAccessToken>();
                return _wxAccessTokenDic;
            }
        }

        //双if + lock
        public static WXComponentAccessTokenManager Instance()
        {
            // Start runs only inside the outer null check, that is, on the call that creates the
            // manager. Later calls, even after Stop, return the instance without restarting its
            // thread.
            if (_wxAccessTokenManager == null)
                lock (_managerLock)
                {
                    if (_wxAccessTokenManager == null) _wxAccessTokenManager = new WXComponentAccessTokenManager();
                    if (!_wxAccessTokenManager._isRunning) _wxAccessTokenManager.Start();
                }
            return _wxAccessTokenManager;
        }


        volatile static WXComponentAccessTokenManager _wxAccessTokenManager = null;

        static readonly object _wxAccessTokenLock = new object();

        volatile static ConcurrentDictionary<string, WXAccessToken> _wxAccessTokenDic = null;

        static object _managerLock = new object();

        /// <summary>
        /// Loop condition for Manage; Start sets it and Stop clears it.
        /// </summary>
        bool _isRunning = false;

        private Thread _manageThread = null;
        private int? _aheadOfTimeOnRefreshAccessToken = null;

        private WXComponentAccessTokenManager()
        {
        }

        private void Start()
        {
            _isRunning = true;
            _manageThread = new Thread(Manage);
            _manageThread.Start();
            Logger.GetRoot().Info("微信第三发平台access_token管理已启动。");
        }

        /// <summary>
        /// Clears the flag on the singleton. The thread finishes its current sleep and check before
        /// leaving the loop.
        /// </summary>
        public void Stop()
        {
            if(_wxAccessTokenManager != null)
            {
                _wxAccessTokenManager._isRunning = false;
                Logger.GetRoot().Info("第三方平台access_token管理停止");
            }
        }

        private void Manage()
        {
            while (_isRunning)
            {
                try
                {
                    // The sleep comes first, so the first check happens two seconds after start.
                    Thread.Sleep(2000);
                    WXAccessToken wxAccessToken = this.AccessToken;
                    // Example: with ExpiresIn 7200 and the default 600, a token fetched 6600 or
                    // more seconds ago is renewed. A token read from the service with no model
                    // always is, because its Token is empty.
                    if (wxAccessToken == null || string.IsNullOrEmpty(wxAccessToken.Token) || ((DateTime.Now - wxAccessToken.CTime).TotalSeconds >= (wxAccessToken.ExpiresIn - AheadOfTimeOnRefreshAccessToken)))
                    {
                        wxAccessToken = this.GetAccessToken();
                        Logger.GetRoot().Info("检查或重新获取第三方平台AccessToken:" + (wxAccessToken == null ? "null" : string.Format("ErrCode={0},ExpiresIn={1}", wxAccessToken.ErrCode, wxAccessToken.ExpiresIn)));
                    }

                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error("检查更新微信第三发平台access_token." + ex.Message, ex);
                }
            }
            Logger.GetRoot().Info("微信第三发平台access_token管理已停止。");
        }

        public WXAccessToken GetAccessToken()
        {
            var resultAccessToken = new WXAccessToken();
            // In debug configuration nothing is fetched and an empty token is returned, so the
            // loop keeps finding an empty Token and calls this again every cycle.
            if (Config.IsDebug)
            {
                return resultAccessToken;
            }
            resultAccessToken = WXThirdPartyUtil.GetAccessTokenFromWX();
            if (resultAccessToken != null && resultAccessToken.ErrCode == 0 && !string.IsNullOrEmpty(resultAccessToken.Token))
            {
                //更新access_token的值和access_token_time的值
                AccessTokenDic.AddOrUpdate(WXPayUtil.ComponentAppId, resultAccessToken, (key, oldValue) => resultAccessToken);
            }
            return resultAccessToken;
        }

    }
}
