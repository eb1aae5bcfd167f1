/*
 * Keeps authorization codes, authorizer access tokens and authorization info for each authorizer
 * of the third-party platform in three in-memory caches, backed by the WxPlatformService web
 * service. Get methods read the cache and, on a miss, ask the service without caching the answer;
 * Set methods default a missing time, write the cache, then send the same data to the service. The
 * first GetAuthorizerAccessToken call starts Manage on its own thread, which on each pass walks
 * the authorizer list, refreshes due tokens through WeChat and from time to time reloads
 * authorization info by code. Stop ends the loop and clears the caches.
 */
#region

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using tordenia.CATone.WSModel;
using tordenia.CATone.WSProxy.CAToneWxPlatformService;
using tordenia.Util;
using tordenia.WXServices.AccessToken;
using Logger = tordenia.Util.Logger;

#endregion

namespace tordenia.WXServices.ThirdParty
{
    /// <summary>
    ///     第三方平台服务 授权方管理(委托方管理)
    ///     authorizer 授权方
    /// </summary>
    public class WXAuthorizationManager
    {
        #region 私有字段

        // ReSharper disable once InconsistentNaming
        private static volatile WXAuthorizationManager _wxAuthorizationManager;
        /// <summary>
        /// Guards only the first creation of the singleton in Instance.
        /// </summary>
        private static readonly object _managerLock = new object();
        /// <summary>
        /// Serializes Start, so two callers that both see _isRunning false cannot create two Manage
        /// threads.
        /// </summary>
        private readonly object _startLock = new object();
        /// <summary>
        /// Set by Start and cleared by Stop. Manage tests it only at the top of each pass, so
        /// clearing it ends the loop after the current pass and its closing sleep, unless the
        /// thread is aborted first.
        /// </summary>
        private bool _isRunning;
        /// <summary>
        /// AheadOfTimeToRefresh overwrites this field on every read, and the getter's fallback is
        /// its own literal 300, not this initializer.
        /// </summary>
        private int? _aheadOfTimeToRefresh = 300; //退时间(单位：秒) 在失效前，提前刷新授权方令牌authorizerAccessToken
        /// <summary>
        /// Milliseconds, as passed to Thread.Sleep. It is the pause after each pass of Manage and
        /// after each failure inside it, and also the amount added to _refreshAuthInfoTime for each
        /// authorizer checked.
        /// </summary>
        private int _refreshInterval = 5000;
        /// <summary>
        /// Reset inside the branch it guards and increased after each check; it starts at 0.
        /// </summary>
        private int _refreshAuthInfoTime = 0;

        // ReSharper disable once InconsistentNaming
        private volatile ConcurrentDictionary<string, WXAuthorizationCode> _wxAuthorizationCodeDic =
            new ConcurrentDictionary<string, WXAuthorizationCode>();

        // ReSharper disable once InconsistentNaming
        private volatile ConcurrentDictionary<string, WXAuthorizerAccessToken> _wxAuthorizerAccessTokenDic =
            new ConcurrentDictionary<string, WXAuthorizerAccessToken>();

        // ReSharper disable once InconsistentNaming
        private volatile ConcurrentDictionary<string, WXAuthorizationInfo> _wxAuthorizationInfoDic =
            new ConcurrentDictionary<string, WXAuthorizationInfo>();

        /// <summary>
        /// Foreground thread running Manage; each Start creates a new one and Stop aborts it.
        /// </summary>
        private Thread _manageThread;

        #endregion

        #region 构造

        /// <summary>
        /// Private, so the only instance is the one Instance creates; Stop relies on this by acting
        /// on _wxAuthorizationManager.
        /// </summary>
        private WXAuthorizationManager()
        {
        }
        #endregion

        #region 公共属性


        /// <summary>
        ///     授权方管理单例
        /// </summary>
        public static WXAuthorizationManager Instance
        {
            get
            {
                // Double-checked locking. The volatile field lets the unlocked first check see a
                // fully created instance. The second check inside the lock stops two threads that
                // both saw null from each creating one.
                if (_wxAuthorizationManager == null)
                    lock (_managerLock)
                    {
                        if (_wxAuthorizationManager == null)
                            _wxAuthorizationManager = new WXAuthorizationManager();
                    }
                return _wxAuthorizationManager;
            }
        }


        /// <summary>
        ///     退时间(单位：秒) 在失效前，提前刷新授权方令牌authorizerAccessToken
        /// </summary>
        public int AheadOfTimeToRefresh
        {
            get
            {
                int a = default(int);
                // Re-read from config on every access, and a missing or non-integer value falls
                // back to 300. For example, a setting of "600" makes Manage refresh a token 600
                // seconds before it expires, while "abc" gives 300.
                _aheadOfTimeToRefresh = int.TryParse(Config.Get("AheadOfTimeToRefreshAuthorizerAccessToken"), out a) ? a : 300;
                return _aheadOfTimeToRefresh.Value;
            }
        } 

        /// <summary>
        ///     微信第三方平台授权码
        /// </summary>
        public ConcurrentDictionary<string, WXAuthorizationCode> AuthorizationCodeDic => _wxAuthorizationCodeDic;

        /// <summary>
        ///     微信第三方平台授权方令牌
        /// </summary>
        private ConcurrentDictionary<string, WXAuthorizerAccessToken> AuthorizerAccessTokenDic =>
            _wxAuthorizerAccessTokenDic;

        /// <summary>
        ///     微信第三方平台授权方授权信息
        /// </summary>
        private ConcurrentDictionary<string, WXAuthorizationInfo> AuthorizationInfoDic => _wxAuthorizationInfoDic;

        #endregion

        #region 公共方法

        /// <summary>
        /// Local current time, used to fill in missing creation times. The expiry checks in Manage
        /// also subtract from DateTime.Now, so stored times must be local for those ages to come
        /// out right.
        /// </summary>
        public static DateTime GetDefaultTime()
        {
            return DateTime.Now;
        }

        /// <summary>
        ///     获取微信第三方平台授权码
        /// </summary>
        /// <param name="authorizerAppId"></param>
        /// <returns></returns>
        public WXAuthorizationCode GetAuthorizationCode(string authorizerAppId)
        {
            WXAuthorizationCode authCode = new WXAuthorizationCode {ErrCode = (int) ErrCode.NotFound};
            // TryGetValue overwrites the initial value: a hit yields the cached code, and a miss
            // sets null, which the next line replaces.
            if (!AuthorizationCodeDic.TryGetValue(authorizerAppId, out authCode))
            {
                authCode = new WXAuthorizationCode {ErrCode = (int) ErrCode.NotFound};
                // On a miss the code is read from the web service for the component app id. The
                // result is returned but not put into AuthorizationCodeDic, which only
                // SetAuthorizationCode fills.
                var service = ObjectFactory.GetWebService<WxPlatformService>();
                var res = service.GetAuthorizationCode(WXPayUtil.ComponentAppId, authorizerAppId);
                var dataInfo = (WXAuthorizationCodeModel) res.Data;
                // Absent data or an empty code leaves the NotFound object as the result, so
                // callers must check ErrCode rather than test for null.
                if (dataInfo != null && !string.IsNullOrEmpty(dataInfo.AuthorizationCode))
                {
                    authCode.AppId = dataInfo.AppId;
                    authCode.AuthorizerAppId = dataInfo.AuthorizerAppId;
                    authCode.AuthorizationCode = dataInfo.AuthorizationCode;
                    authCode.AuthorizationCodeCTime = dataInfo.AuthorizationCodeCTime == null
                        ? GetDefaultTime()
                        : dataInfo.AuthorizationCodeCTime.Value;
                    authCode.AuthorizationCodeExpiresIn = dataInfo.AuthorizationCodeExpiresIn;
                    authCode.ErrCode = 0;
                }
            }
            // Only a null value stored under the key reaches this fallback; it keeps the method
            // from ever returning null.
            return authCode ?? (authCode = new WXAuthorizationCode {ErrCode = (int) ErrCode.NotFound});
        }

        /// <summary>
        ///     保存微信第三方平台授权方授权码
        /// </summary>
        /// <param name="authCode"></param>
        public void SetAuthorizationCode(WXAuthorizationCode authCode)
        {
            // An unset (default) creation time is replaced by the current time before the cache
            // and the service see it, so the code's age is measured from a real start time.
            authCode.AuthorizationCodeCTime = authCode.AuthorizationCodeCTime == default(DateTime)
                ? GetDefaultTime()
                : authCode.AuthorizationCodeCTime;
            try
            {
                // The cache is written before the service call, so if the service throws, the
                // cache still holds the new code and only a log entry records the failure. A null
                // AuthorizerAppId makes AddOrUpdate throw and is logged the same way.
                AuthorizationCodeDic.AddOrUpdate(authCode.AuthorizerAppId, authCode, (key, oldValue) => authCode);
                var service = ObjectFactory.GetWebService<WxPlatformService>();
                var model = new WXAuthorizationCodeModel();
                // The service model always carries the component app id, not authCode.AppId.
                model.AppId = WXPayUtil.ComponentAppId;
                model.AuthorizerAppId = authCode.AuthorizerAppId;
                model.AuthorizationCode = authCode.AuthorizationCode;
                model.AuthorizationCodeCTime = authCode.AuthorizationCodeCTime;
                model.AuthorizationCodeExpiresIn = authCode.AuthorizationCodeExpiresIn;
                service.UpdateAuthorizationCode(model);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Info("保存第三方平台授权编码AuthorizationCode异常:" + ex.Message, ex);
            }
        }


        /// <summary>
        ///     获取微信第三方平台授权方令牌authorizerAccessToken
        /// </summary>
        /// <param name="authorizerAppId"></param>
        /// <returns></returns>
        public WXAuthorizerAccessToken GetAuthorizerAccessToken(string authorizerAppId)
        {
            // Starts the refresh loop on first use, then blocks the caller for 2000 ms before
            // reading the cache. Manage itself calls this method, but by then _isRunning is true,
            // so Start is not entered again. After Stop, the next call starts a new thread.
            if (_isRunning == false)
            {
                Start();
                System.Threading.Thread.Sleep(2000);
            }
            WXAuthorizerAccessToken accessToken = new WXAuthorizerAccessToken {ErrCode = (int) ErrCode.NotFound};
            // A hit returns the cached token as it is, even if it has expired; only Manage checks
            // the token's age.
            if (!AuthorizerAccessTokenDic.TryGetValue(authorizerAppId, out accessToken))
            {
                accessToken = new WXAuthorizerAccessToken {ErrCode = (int) ErrCode.NotFound};
                // A miss reads the stored token and its authorization-code fields from the service
                // without caching them. An empty token leaves ErrCode as NotFound, which Manage
                // treats as due for a refresh.
                var service = ObjectFactory.GetWebService<WxPlatformService>();
                var res = service.GetAuthorizerAccessToken(WXPayUtil.ComponentAppId, authorizerAppId);
                var dataInfo = (WXAuthorizerAccessTokenModel) res.Data;
                if ((dataInfo != null) && (!string.IsNullOrEmpty(dataInfo.AuthorizerAccessToken)))
                {
                    accessToken.AppId = dataInfo.AppId;
                    accessToken.AuthorizerAppId = dataInfo.AuthorizerAppId;
                    accessToken.AuthorizerAccessToken = dataInfo.AuthorizerAccessToken;
                    accessToken.AuthorizerAccessTokenTime = dataInfo.AuthorizerAccessTokenTime == null
                        ? GetDefaultTime()
                        : dataInfo.AuthorizerAccessTokenTime.Value;
                    accessToken.ExpiresIn = dataInfo.AuthorizerAccessTokenExpiresIn;
                    accessToken.AuthorizerRefreshToken = dataInfo.AuthorizerRefreshToken;
                    accessToken.AuthorizationCode = dataInfo.AuthorizationCode;
                    accessToken.AuthorizationCodeCTime = dataInfo.AuthorizationCodeCTime == null
                        ? GetDefaultTime()
                        : dataInfo.AuthorizationCodeCTime.Value;
                    accessToken.AuthorizationCodeExpiresIn = dataInfo.AuthorizationCodeExpiresIn;
                    accessToken.ErrCode = 0;
                }
            }
            return accessToken ?? (accessToken = new WXAuthorizerAccessToken {ErrCode = (int) ErrCode.NotFound});
        }


        /// <summary>
        ///     保存微信第三方平台授权方令牌authorizerAccessToken
        /// </summary>
        /// <param name="accessToken"></param>
        public void SetAuthorizerAccessToken(WXAuthorizerAccessToken accessToken)
        {
            // Fills an unset token time with the current time, so Manage's age check counts from
            // this save.
            accessToken.AuthorizerAccessTokenTime = accessToken.AuthorizerAccessTokenTime == default(DateTime)
                ? GetDefaultTime()
                : accessToken.AuthorizerAccessTokenTime;
            try
            {
                // Replaces any cached token for this authorizer. The service copy is written next,
                // and a failure there is only logged at Error level, which leaves the cache and
                // the service holding different values.
                AuthorizerAccessTokenDic.AddOrUpdate(accessToken.AuthorizerAppId, accessToken,
                    (key, oldValue) => accessToken);
                var service = ObjectFactory.GetWebService<WxPlatformService>();
                var model = new WXAuthorizerAccessTokenModel();
                model.AppId = accessToken.AppId;
                model.AuthorizerAppId = accessToken.AuthorizerAppId;
                model.AuthorizerAccessToken = accessToken.AuthorizerAccessToken;
                model.AuthorizerAccessTokenTime = accessToken.AuthorizerAccessTokenTime;
                // The token's ExpiresIn maps to AuthorizerAccessTokenExpiresIn in the service
                // model.
                model.AuthorizerAccessTokenExpiresIn = accessToken.ExpiresIn;
                model.AuthorizerRefreshToken = accessToken.AuthorizerRefreshToken;
                model.AuthorizationCode = accessToken.AuthorizationCode;
                model.AuthorizationCodeCTime = accessToken.AuthorizationCodeCTime;
                model.AuthorizationCodeExpiresIn = accessToken.AuthorizationCodeExpiresIn;
                service.UpdateAuthorizerAccessToken(model);
            }
            catch (Exception ex)
            {
                Logger.GetRoot()
                    .Error($"保存第三方平台授权方{accessToken.AuthorizerAppId}的令牌authorizerAccessToken异常." + ex.Message, ex);
            }
        }


        /// <summary>
        /// Empties only the in-memory caches. Data saved through the service stays there, and later
        /// Get calls read it back from the service.
        /// </summary>
        public void ClearAll()
        {
            AuthorizerAccessTokenDic.Clear();
            AuthorizationInfoDic.Clear();
            AuthorizationCodeDic.Clear();
        }

        public void Stop()
        {
            // Acts on the singleton field, which, given the private constructor, is the same
            // object as this.
            if(_wxAuthorizationManager!=null)
            {
                _wxAuthorizationManager._isRunning = false;

                    try
                    {
                        // Abort is tried only on a thread that has not yet stopped. Any exception
                        // it throws is swallowed, so Stop still logs and clears the caches.
                        if (_manageThread != null && _manageThread.ThreadState != System.Threading.ThreadState.Stopped )
                            _manageThread.Abort();  //方法执行中，会出异常 停止或者等待一段时间。
                    }
                    catch (Exception)
                    {
                    }
  
                Logger.GetRoot().Info("微信第三方平台授权方令牌wxAuthorizerAccessTokenManager管理正在停止中......");
                // After this, the next GetAuthorizerAccessToken call sees _isRunning false and
                // starts a new thread.
                _wxAuthorizationManager.ClearAll();
            }

        }

        public void Start()
        {
            // An unlocked check handles the common already-running case; it is repeated under the
            // lock before the flag is set and the thread is created.
            if (_isRunning == true) return;
            lock (_startLock)
            {
                if (_isRunning == true) return;
                _isRunning = true;
                _manageThread = new Thread(Manage);
                // A foreground thread keeps the process alive until Manage returns, which happens
                // only after _isRunning is cleared or the thread is aborted.
                _manageThread.IsBackground = false;  //对于服务启动有一个问题，如果启动该线程，会导致服务无法停止
                _manageThread.Start();
            }
            Logger.GetRoot().Info("微信第三方平台授权方令牌wxAuthorizerAccessTokenManager管理已启动。");
        }

        /// <summary>
        /// 管理
        /// </summary>
        private void Manage()
        {
            // Each pass skips work unless the platform runs as a third party, gets the component
            // token and loads the authorizer list from the service. For every authorizer that is
            // not cancelled, it refreshes the access token when due and, now and then, its
            // authorization info. Passes are separated by _refreshInterval milliseconds.
            while (_isRunning)
            {
                if (!WXPayUtil.IsThirdParty)
                {
                    Thread.Sleep(_refreshInterval);
                    //线程休眠一段时间再检查刷新
                    continue;
                }

                //获取通行令牌Access Token（服务端）
                try
                {
                    // Without a component token none of the WeChat calls below can be made, so the
                    // pass is skipped after a pause.
                    var componentAccessToken = WXComponentAccessTokenManager.Instance().AccessToken;
                    if (componentAccessToken == null || string.IsNullOrEmpty(componentAccessToken.Token))
                    {
                        Logger.GetRoot().Info("刷新第三方平台授权信息异常:获取不到第三方平台令牌accessToken");
                        Thread.Sleep(_refreshInterval);
                        //线程休眠一段时间再检查刷新
                        continue;
                    }

                    var service = ObjectFactory.GetWebService<WxPlatformService>();

                    var res = service.GetAuthorizerInfoList(WXPayUtil.ComponentAppId);
                    // Copies res.List. A null list throws here; the outer catch logs it and the
                    // pass ends.
                    var dataList = new List<ResultData>(res.List);
                    foreach (ResultData authorizationData in dataList)
                    {
                        var authorizationInfo = (WxAuthorizerInfoModel)authorizationData;
                        // Cancelled authorizations are skipped entirely, so their cached tokens
                        // are left unchanged.
                        if (authorizationInfo.AuthStatus == (int)AuthorizationState.Cancel)
                        {
                            continue;
                        }
                        try
                        {
                            // Comes from the cache or, on a miss, from the service. A nonzero
                            // ErrCode here always sends the token into the refresh branch below.
                            WXAuthorizerAccessToken authorizerAccessToken =
                                GetAuthorizerAccessToken(
                                    authorizationInfo.AuthorizerAppId);
                            // A refresh happens when the token is missing or in error, or when its
                            // age reaches ExpiresIn minus AheadOfTimeToRefresh. For example,
                            // ExpiresIn 7200 with the default 300 triggers a refresh once 6900
                            // seconds have passed since AuthorizerAccessTokenTime.
                            if (authorizerAccessToken.ErrCode != 0 ||
                                (DateTime.Now - authorizerAccessToken.AuthorizerAccessTokenTime).TotalSeconds >=
                                ((authorizerAccessToken.ExpiresIn - AheadOfTimeToRefresh)))
                            {
                                #region 失效前，提前刷新(默认速率5秒)

                                //失效、提前刷新 或 第一次(可能授权方AppStore中先取消，后面授权过，此状态没有走过公众平台)获取授权方的授权信息的情况

                                //微信授权管理->授权方的授权信息authorizationInfo(刷新令牌authorizerAccessToken)
                                WXAuthorizerInfoResult wxAuthorizerInfo = GetWXPublicAccountInfo(
                                    WXPayUtil.ComponentAppId, authorizationInfo.AuthorizerAppId,
                                    componentAccessToken.Token);
                                //重新授权过来，会出现刷新令牌不一致的情况
                                if (wxAuthorizerInfo.ErrCode == 0 && wxAuthorizerInfo.AuthorizationInfo != null
                                    && !string.IsNullOrEmpty(wxAuthorizerInfo.AuthorizationInfo.AuthorizerRefreshToken)
                                    && !wxAuthorizerInfo.AuthorizationInfo.AuthorizerRefreshToken.Equals(authorizerAccessToken.AuthorizerRefreshToken))
                                {
                                    //重新授权过来，会出现刷新令牌不一致的情况,要先刷新刷新令牌不一致的情况
                                    authorizerAccessToken.ErrCode = 40001;
                                    // The account-info call above also saves public-account data
                                    // to the service. If WeChat reports a refresh token that
                                    // differs from the cached one, that token replaces it and is
                                    // saved before refreshing, so the call below uses it. The
                                    // nonzero ErrCode saved with it makes the next pass treat the
                                    // token as in error if the refresh fails.
                                    authorizerAccessToken.AuthorizerRefreshToken =
                                        wxAuthorizerInfo.AuthorizationInfo.AuthorizerRefreshToken; //从微信来
                                    SetAuthorizerAccessToken(authorizerAccessToken);
                                }

                                // Always calls WeChat with the possibly updated refresh token. On
                                // success the new token is cached and saved inside
                                // RefreshAuthorizerAccessToken; on failure the returned object
                                // carries the error code checked next.
                                authorizerAccessToken = RefreshAuthorizerAccessToken(
                                    authorizationInfo.AuthorizerAppId, authorizerAccessToken.AuthorizerRefreshToken);

                                #endregion

                            }

                            // There is no continue after the pause, so the authorization-info step
                            // below still runs for this authorizer.
                            if (authorizerAccessToken.ErrCode != 0)
                            {
                                Logger.GetRoot()
                                    .Error($"刷新第三方平台授权信息异常:获取授权方{authorizationInfo.AuthorizerAppId}的authorizerAccessToken错误.");
                                Thread.Sleep(_refreshInterval);
                                //线程休眠一段时间再检查刷新
                            }
                        
                            #region 刷新授权信息

                            //授权码有效期内(AuthorizationCodeExpiresIn 授权码有效期，单位：秒)，利用授权码 AuthorizationCode 刷新授权信息authorizationInfo
                            if ((DateTime.Now - authorizationInfo.AuthorizationCodeCTime.Value).TotalSeconds <
                                (authorizationInfo.AuthorizationCodeExpiresIn) && _refreshAuthInfoTime > 300)
                            {
                                // Entered only while the stored authorization code is within
                                // AuthorizationCodeExpiresIn seconds of AuthorizationCodeCTime and
                                // _refreshAuthInfoTime exceeds 300. The counter is shared by all
                                // authorizers and grows by 5000 per authorizer checked, so the
                                // first check after start or a reset fails the counter test and
                                // any later one passes it. A null AuthorizationCodeCTime makes
                                // .Value throw, which the per-authorizer catch logs.
                                WXAuthorizationInfoResult wxAuthInfoResult = null;

                                //利用AuthorizationCode重新获取授权的信息
                                wxAuthInfoResult = GetAuthorizationInfoFromWX(componentAccessToken.Token,
                                    authorizationInfo.AuthorizationCode);
                                // GetAuthorizationInfoFromWX sets ErrCode to 0 exactly when
                                // AuthorizationInfo came back, so AuthorizationInfo is non-null
                                // inside this branch.
                                if (wxAuthInfoResult.ErrCode == 0)
                                {
                                    // The code and its timing are copied from the service's
                                    // authorizer list, not from WeChat's reply, before the info is
                                    // cached and saved.
                                    wxAuthInfoResult.AuthorizationInfo.AuthorizationCode =
                                        authorizationInfo.AuthorizationCode;
                                    wxAuthInfoResult.AuthorizationInfo.AuthorizationCodeCTime =
                                        authorizationInfo.AuthorizationCodeCTime.Value;
                                    wxAuthInfoResult.AuthorizationInfo.AuthorizationCodeExpiresIn =
                                        authorizationInfo.AuthorizationCodeExpiresIn;

                                    SetAuthorizationInfo(wxAuthInfoResult.AuthorizationInfo);

                                    //重新授权过来，会出现刷新令牌不一致的情况
                                    if (wxAuthInfoResult.ErrCode == 0 && wxAuthInfoResult.AuthorizationInfo != null
                                        && !string.IsNullOrEmpty(wxAuthInfoResult.AuthorizationInfo.AuthorizerRefreshToken)
                                        && !wxAuthInfoResult.AuthorizationInfo.AuthorizerRefreshToken.Equals(authorizerAccessToken.AuthorizerRefreshToken))
                                    {
                                        //重新授权过来，会出现刷新令牌不一致的情况,要先刷新刷新令牌不一致的情况
                                        authorizerAccessToken.ErrCode = 40001;
                                        // The same refresh-token handover as above: a differing
                                        // token is saved with a nonzero ErrCode, so the next pass
                                        // sends it through the refresh branch.
                                        authorizerAccessToken.AuthorizerRefreshToken =
                                            wxAuthInfoResult.AuthorizationInfo.AuthorizerRefreshToken; //从微信来
                                        SetAuthorizerAccessToken(authorizerAccessToken);
                                    }

                                    // Runs only when WeChat returned info. A failed lookup leaves
                                    // the counter high, so the next authorizer still within its
                                    // code lifetime tries again.
                                    _refreshAuthInfoTime = 0;
                                }
                            }
                            // Not reached when an earlier step in this authorizer throws, so
                            // failed authorizers do not advance the counter.
                            _refreshAuthInfoTime += _refreshInterval;
                            #endregion
                        }
                        catch (Exception ex)
                        {
                            // A failure for one authorizer is logged, and the loop moves to the
                            // next authorizer without the _refreshInterval pause.
                            Logger.GetRoot()
                                .Error(
                                    $"刷新第三方平台授权方{ex.Message}的令牌authorizerAccessToken异常:{authorizationInfo.AuthorizerAppId}",
                                    ex);
                        }

                        // A 1 ms pause between authorizers; the full _refreshInterval sleep comes
                        // once per pass, below.
                        Thread.Sleep(1);
                        //线程休眠一段时间再检查刷新
                    }
                }
                catch (Exception ex)
                {
                    // Catches failures outside the per-authorizer block, such as the list request;
                    // the pass then ends with the usual sleep.
                    Logger.GetRoot().Error("刷新第三方平台授权方令牌authorizerAccessToken异常:", ex);
                }

                Thread.Sleep(_refreshInterval);
            }
        }

        /// <summary>
        /// 利用AuthorizationCode从服务器获取授权授权信息
        /// from WXAPI
        /// </summary>
        /// <returns></returns>
        public WXAuthorizationInfoResult GetAuthorizationInfoFromWX(string componentAccessToken, string authorizationCode)
        {
            WXAuthorizationInfoResult result = new WXAuthorizationInfoResult
            {
                ErrCode = (int) ErrCode.NotFound,
                CTime = DateTime.Now
            };
            result = WXThirdPartyUtil.GetWXAuthorizationInfoFromWX(WXPayUtil.ComponentAppId, authorizationCode,
                componentAccessToken);
            // ErrCode depends only on whether AuthorizationInfo came back, and it replaces any
            // code the utility set: info present gives 0, absent gives NotFound.
            result.ErrCode =
                result.AuthorizationInfo != null
                    ? 0
                    : (int) ErrCode.NotFound;
            result.CTime = DateTime.Now;
            if (result.AuthorizationInfo != null)
            {
                // Stamps the component app id, the current time as the token time and the code
                // that was used, so the info can be passed straight to SetAuthorizationInfo.
                result.AuthorizationInfo.AppId = WXPayUtil.ComponentAppId;
                result.AuthorizationInfo.AuthorizerAccessTokenTime = DateTime.Now;
                result.AuthorizationInfo.AuthorizationCode = authorizationCode;
            }
            return result;
        }


        /// <summary>
        /// 获取授权方的授权信息
        /// </summary>
        /// <param name="authorizerAppId"></param>
        /// <returns></returns>
        public WXAuthorizationInfoResult GetAuthorizationInfo(string authorizerAppId)
        {

            WXAuthorizationInfoResult result = new WXAuthorizationInfoResult
            {
                ErrCode = (int) ErrCode.NotFound,
                CTime = DateTime.Now
            };

            WXAuthorizationInfo authorizationInfo = null;
            // Only a cache miss asks the backend. On a hit, result takes the cached info.
            if (!AuthorizationInfoDic.TryGetValue(authorizerAppId, out authorizationInfo))
            {

                // As in the other Get methods, fetched info is returned without being stored in
                // AuthorizationInfoDic.
                var service = ObjectFactory.GetWebService<WxPlatformService>();
                var res = service.GetAuthorizationInfo(WXPayUtil.ComponentAppId, authorizerAppId);
                var dataInfo = (WXAuthorizationInfoModel) res.Data;
                // Both a non-null payload and ErrCode 0 from the service are needed; otherwise
                // authorizationInfo stays null and the result reports NotFound.
                if ((dataInfo != null) && (res.ErrCode == 0))
                {
                    authorizationInfo = new WXAuthorizationInfo();
                    authorizationInfo.AppId = dataInfo.AppId;
                    authorizationInfo.AuthorizerAccessToken = dataInfo.AuthorizerAccessToken;
                    authorizationInfo.AuthorizerAppId = dataInfo.AuthorizerAppId;
                    authorizationInfo.AuthorizerRefreshToken = dataInfo.AuthorizerRefreshToken;
                    authorizationInfo.AuthorizerAccessTokenTime = dataInfo.AuthorizerAccessTokenTime == null
                        ? GetDefaultTime()
                        : dataInfo.AuthorizerAccessTokenTime.Value;
                    authorizationInfo.ExpiresIn = dataInfo.AuthorizerAccessTokenExpiresIn;
                    // FuncInfo starts as an empty list and is not filled from the service data.
                    authorizationInfo.FuncInfo = new List<WXFunctionScopeInfo>();
                    authorizationInfo.AuthorizationCode = dataInfo.AuthorizationCode;
                    authorizationInfo.AuthorizationCodeCTime = dataInfo.AuthorizationCodeCTime == null
                        ? GetDefaultTime()
                        : dataInfo.AuthorizationCodeCTime.Value;
                    authorizationInfo.AuthorizationCodeExpiresIn = dataInfo.AuthorizationCodeExpiresIn;
                    authorizationInfo.ErrCode = 0;
                }
            }
            result.AuthorizationInfo = authorizationInfo;
            // On a cache hit, the cached object's own ErrCode is returned.
            result.ErrCode = authorizationInfo != null ? authorizationInfo.ErrCode : (int)ErrCode.NotFound;
            return result;
        } 

        /// <summary>
        ///     保存授权信息:授权码和授权
        /// </summary>
        /// <param name="authorizationInfo"></param>
        public void SetAuthorizationInfo(WXAuthorizationInfo authorizationInfo)
        {
            // An unset code creation time becomes the current time; AuthorizerAccessTokenTime is
            // saved as given.
            authorizationInfo.AuthorizationCodeCTime = authorizationInfo.AuthorizationCodeCTime == default(DateTime)
                ? GetDefaultTime()
                : authorizationInfo.AuthorizationCodeCTime;
            try
            {
                // The cache is written first, then the service. A service failure is logged at
                // Info level and leaves the cached info in place.
                AuthorizationInfoDic.AddOrUpdate(authorizationInfo.AuthorizerAppId, authorizationInfo,
                    (key, oldValue) => authorizationInfo);
                var service = ObjectFactory.GetWebService<WxPlatformService>();
                var model = new WXAuthorizationInfoModel();
                model.AppId = authorizationInfo.AppId;
                model.AuthorizerAccessToken = authorizationInfo.AuthorizerAccessToken;
                model.AuthorizerAppId = authorizationInfo.AuthorizerAppId;
                model.AuthorizerRefreshToken = authorizationInfo.AuthorizerRefreshToken;
                model.AuthorizerAccessTokenTime = authorizationInfo.AuthorizerAccessTokenTime;
                model.AuthorizerAccessTokenExpiresIn = authorizationInfo.ExpiresIn;
                model.AuthorizationCode = authorizationInfo.AuthorizationCode;
                model.AuthorizationCodeCTime = authorizationInfo.AuthorizationCodeCTime;
                model.AuthorizationCodeExpiresIn = authorizationInfo.AuthorizationCodeExpiresIn;
                service.UpdateAuthorizationInfo(model);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Info("保存第三方授权信息authorizationInfo异常：" + ex.Message, ex);
            }

        }

        /// <summary>
        ///     刷新授权方令牌authorization_info，刷新刷新令牌authorizer_refresh_token，获取授权方的授权信息
        /// </summary>
        /// <param name="authorizerAppId"></param>
        /// <param name="authorizerRefreshToken"></param>
        /// <returns></returns>
        public WXAuthorizerAccessToken RefreshAuthorizerAccessToken(string authorizerAppId, string authorizerRefreshToken)
        {
            // A null AccessToken makes this line throw; inside Manage, the per-authorizer catch
            // logs it.
            string componentAccessToken = WXComponentAccessTokenManager.Instance().AccessToken.Token; //获取第三方平台component/access_token
            WXAuthorizerAccessToken accessToken = WXThirdPartyUtil
                .GetWXAuthorizerAccessTokenFromWX(WXPayUtil.ComponentAppId,
                    authorizerAppId, authorizerRefreshToken, componentAccessToken);
            // Only a successful refresh is cached and saved. The token is tagged with the
            // component and authorizer ids and given the authorization-code fields from
            // GetAuthorizationCode, which keep their default values when that lookup returns
            // NotFound.
            if (accessToken.ErrCode == 0)
            {
                accessToken.AppId = WXPayUtil.ComponentAppId;
                accessToken.AuthorizerAppId = authorizerAppId;
                WXAuthorizationCode authCode = GetAuthorizationCode(authorizerAppId);
                accessToken.AuthorizationCode = authCode.AuthorizationCode;
                accessToken.AuthorizationCodeCTime = authCode.AuthorizationCodeCTime;
                accessToken.AuthorizationCodeExpiresIn = authCode.AuthorizationCodeExpiresIn;
                SetAuthorizerAccessToken(accessToken);
            }
            else if (accessToken.ErrCode == 45009)
            {
                // For ErrCode 45009, ComponentClearQuotaFromWX is called with the component token.
                // The failed token is still returned for the caller to check.
                WXThirdPartyUtil.ComponentClearQuotaFromWX(WXPayUtil.ComponentAppId, componentAccessToken);
            }
            return accessToken;
        }

        /// <summary>
        ///     获取授权方的公众号帐号基本信息
        /// </summary>
        public WXAuthorizerInfoResult GetWXPublicAccountInfo(string appId, string authorizerAppId,
            string componentAccessToken)
        {
            // The reply is saved to the service as public-account info only when ErrCode is 0. It
            // is returned whatever its code, and Manage reads the refresh token from it.
            WXAuthorizerInfoResult result = WXThirdPartyUtil.GetWXAuthorizerInfoFromWX(appId, authorizerAppId,
                componentAccessToken);
            if (result.ErrCode == 0)
            {
                WXPublicAccountModel pubAccount = result.ToPublicAccountModel();
                var service = ObjectFactory.GetWebService<WxPlatformService>();

                //  保存【公众账号基本信息】
                service.SaveWXPublicAcountInfo(pubAccount);
            }
            return result;
        }



        #endregion
    }
}
