/*
 * Holds one lazily created instance. That instance fetches the platform access token and the
 * stored token record, then starts a thread that checks once a second and calls Refresh when the
 * token is missing or close to _expireTime. Refresh and UpdateAccessToken both replace
 * AccessToken, but only Refresh moves _expireTime and takes the lock. Assigning CAToken keeps the
 * replaced record as _lastCAToken for a two-minute grace window, and ValidateCAToken accepts a
 * match on either record. Stop only clears _isRunning, so the next GetManager call builds and
 * starts a fresh instance.
 */
namespace tordenia.os.CATone.Charging.Telaidian
{
    using tordenia.os.CATone.Token;
    using tordenia.os.Util;
    using System;
    using System.Runtime.CompilerServices;
    using System.Threading;

    /// <summary>
    /// Keeps the charging-platform access token fresh on a background thread. It also holds the
    /// current and previous stored token used to check incoming tokens. There is one shared
    /// instance, reached through GetManager.
    /// 为了让访问特来电的Hub（本系统 —> 特来电平台）能以较少的网络负担保持长期连接，
    /// 访问特来电Hub的access token时开一个新的线程更新Token，并保证任何线程访问该类时能获取有效的Token。
    /// 单例类
    /// </summary>
    public class TelaidianAccessTokenManager
    {
        /// <summary>
        /// Owner key passed, together with type 2, to TokenService.GetTokenByType in Start to load
        /// the stored token record.
        /// </summary>
        public const string CATOKEN_OWNER = "123455555";
        /// <summary>
        /// Set by Start just before the thread launches and cleared by Stop. While it is false,
        /// Manage leaves its loop and GetManager treats the instance as unusable.
        /// </summary>
        private bool _isRunning = false;
        private TelaidianAccessToken _accessToken;
        /// <summary>
        /// Starts at construction time. This makes the first check in Manage see the token as due,
        /// so a Refresh runs right after the initial sleep.
        /// </summary>
        private DateTime _expireTime = DateTime.Now;
        /// <summary>
        /// Stays null until the property is first read. After that the value is cached, including
        /// the default of 60 when the config entry is missing or unparseable.
        /// </summary>
        private int? _aheadOfTimeOnRefreshAccessToken = null;
        private object _lockRefresh = new object();
        private static TelaidianAccessTokenManager _manager = null;
        private static object _lockManager = new object();
        /// <summary>
        /// Current stored token record. _lastCAToken holds the one it replaced, so a token that was
        /// just rotated still validates for a short time.
        /// </summary>
        private TokenModel _caToken = null;
        private TokenModel _lastCAToken = null;

        private TelaidianAccessTokenManager()
        {
        }

        /// <summary>
        /// Uses double-checked locking. If Start returned early without setting _isRunning, the
        /// instance stays non-running and each later call builds a new one and retries.
        /// </summary>
        public static TelaidianAccessTokenManager GetManager()
        {
            if ((_manager == null) || !_manager._isRunning)
            {
                object _lockManager;
                Monitor.Enter(_lockManager = tordenia.os.CATone.Charging.Telaidian.TelaidianAccessTokenManager._lockManager);
                try
                {
                    // Checked again inside the lock so that two callers racing past the outer test
                    // do not both create an instance and start two threads.
                    if ((_manager != null) && _manager._isRunning)
                    {
                        return _manager;
                    }
                    _manager = new TelaidianAccessTokenManager();
                    _manager.Start();
                }
                finally
                {
                    Monitor.Exit(_lockManager);
                }
            }
            return _manager;
        }

        public TelaidianAccessToken AccessToken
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

        public TokenModel CAToken
        {
            get
            {
                return this._caToken;
            }
            // The setter mutates the record it retires, moving that record's ExpireDateTime to now
            // plus two minutes. Assigning the object already held makes it both current and
            // previous, so its own expiry becomes two minutes from now.
            set
            {
                this._lastCAToken = this._caToken;
                this._caToken = value;
                if (this._lastCAToken != null)
                {
                    this._lastCAToken.ExpireDateTime = DateTime.Now.AddMinutes(2.0);
                }
            }
        }

        /// <summary>
        /// Lead time in seconds: it is used with AddSeconds and multiplied by 1000 for Sleep. The
        /// default of 60 is stored before parsing, so a bad config value leaves 60 in place.
        /// </summary>
        public int AheadOfTimeOnRefreshAccessToken
        {
            get
            {
                if (!this._aheadOfTimeOnRefreshAccessToken.HasValue)
                {
                    this._aheadOfTimeOnRefreshAccessToken = 60;
                    try
                    {
                        if (!string.IsNullOrEmpty(Config.Get("Telaidian.AccessToken.AheadOfTimeOnRefresh")))
                        {
                            this._aheadOfTimeOnRefreshAccessToken = int.Parse(Config.Get("Telaidian.AccessToken.AheadOfTimeOnRefresh"));
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
                return this._aheadOfTimeOnRefreshAccessToken.Value;
            }
        }

        /// <summary>
        /// Every exception is swallowed and null is returned, so callers must check the token for
        /// null rather than catch exceptions.
        /// </summary>
        private TelaidianAccessToken GetAccessToken()
        {
            TelaidianAccessToken token;
            try
            {
                TelaidianService service = ObjectFactory.GetService<TelaidianService>();
                token = service.GetToken(ChargingConfig.CAOperatorID, ChargingConfig.TelaidianOperatorKey, ChargingConfig.TelaidianAesKey, ChargingConfig.TelaidianAesIV, ChargingConfig.TelaidianSignKey);
            }
            catch (Exception exception)
            {
                Logger.GetRoot().Error("获取特来电平台的access token时出现错误。", exception);
                token = null;
            }
            return token;
        }

        private void Start()
        {
            // A new instance always has a null AccessToken, so both tokens are loaded on each
            // start. Even when GetAccessToken returns null, start-up continues and the loop
            // refreshes later.
            if (this.AccessToken == null)
            {
                try
                {
                    this.AccessToken = this.GetAccessToken();
                }
                catch (Exception exception)
                {
                    Logger.GetRoot().Error("获取Token时出现错误，特来电平台的Token管理器无法启动。", exception);
                    return;
                }
                try
                {
                    TokenService service = ObjectFactory.GetService<TokenService>();
                    ResResult result = service.GetTokenByType(CATOKEN_OWNER, 2);
                    // If Data2 is not a TokenModel, the as cast yields null and CAToken is still
                    // assigned, which shifts the previous record into _lastCAToken.
                    if (result.Data2 != null)
                    {
                        this.CAToken = result.Data2 as TokenModel;
                    }
                }
                catch (Exception exception2)
                {
                    Logger.GetRoot().Error("获取车安通的Token时出现错误，特来电平台的Token管理器无法启动。", exception2);
                    // Returning here leaves _isRunning false and starts no thread, so GetManager
                    // will build a new instance on its next call.
                    return;
                }
            }
            this._isRunning = true;
            // The thread is created with the default IsBackground of false, so it keeps the
            // process alive until Stop ends the loop.
            Thread thread = new Thread(new ThreadStart(this.Manage));
            thread.Start();
            Logger.GetRoot().Info("特来电平台的Token管理器已启动。");
        }

        private void Manage()
        {
            // Sleeps once for the lead time before the first check, which is 60 seconds by
            // default.
            Thread.Sleep(this.AheadOfTimeOnRefreshAccessToken * 1000);
            while (this._isRunning)
            {
                Thread.Sleep(1000);
                // Example: a refresh at 10:00 that gets TokenAvailableTime 7200 sets _expireTime
                // to 12:00. With a 60-second lead, refreshing resumes from 11:59:00. A failed
                // refresh leaves _expireTime unchanged, so the attempt repeats every second until
                // one succeeds.
                if ((this.AccessToken == null) || (DateTime.Now >= this._expireTime.AddSeconds((double) -this.AheadOfTimeOnRefreshAccessToken)))
                {
                    this.Refresh();
                }
            }
            Logger.GetRoot().Info("特来电平台的Token管理器已停止。");
        }

        /// <summary>
        /// Serialized by _lockRefresh. A token is accepted only when SuccStat is 0. Errors are
        /// logged and never thrown, so the loop in Manage keeps running.
        /// </summary>
        public void Refresh()
        {
            try
            {
                object lockObj;
                Monitor.Enter(lockObj = this._lockRefresh);
                try
                {
                    // The time is taken before the remote call, so the expiry is measured from
                    // when the request was sent.
                    DateTime now = DateTime.Now;
                    TelaidianAccessToken accessToken = this.GetAccessToken();
                    if ((accessToken != null) && (accessToken.SuccStat == 0))
                    {
                        this.AccessToken = accessToken;
                        this._expireTime = now.AddSeconds((double) this.AccessToken.TokenAvailableTime);
                        Logger.GetRoot().Info(string.Format("下一次刷新Token的时间大概在：{0}", DateUtil.Format(this._expireTime)));
                    }
                }
                finally
                {
                    Monitor.Exit(lockObj);
                }
            }
            catch (Exception exception)
            {
                Logger.GetRoot().Error("刷新Token时出现错误。", exception);
            }
        }

        /// <summary>
        /// Only lowers the flag on the current instance. The loop notices it after its current
        /// one-second sleep and exits.
        /// </summary>
        public static void Stop()
        {
            if (_manager == null)
            {
                return;
            }
            Logger.GetRoot().Info("特来电平台Token管理器正在停止中......");
            _manager._isRunning = false;
        }

        /// <summary>
        /// Unlike Refresh, this takes no lock and does not move _expireTime. It returns the fetched
        /// token even when that token is null or its SuccStat is non-zero.
        /// </summary>
        public TelaidianAccessToken UpdateAccessToken()
        {
            Logger.GetRoot().Info(string.Format("正在更新[{0}]特来电平台的access token...", ChargingConfig.TelaidianOperatorID));
            TelaidianAccessToken accessToken = this.GetAccessToken();
            if ((accessToken != null) && (accessToken.SuccStat == 0))
            {
                this.AccessToken = accessToken;
            }
            return accessToken;
        }

        /// <summary>
        /// True when the string equals the Token of the current or the previous record and that
        /// record's ExpireDateTime has not passed. A null record never matches.
        /// </summary>
        public bool ValidateCAToken(string token)
        {
            return (((this.CAToken != null) && (this.CAToken.Token == token)) && (this.CAToken.ExpireDateTime >= DateTime.Now)) || (((this._lastCAToken != null) && (this._lastCAToken.Token == token)) && (this._lastCAToken.ExpireDateTime >= DateTime.Now));
        }
    }
}
