#region using

using System;
using System.Threading;
using tordenia.os.CATone.Token;
using tordenia.os.Util;

#endregion

namespace tordenia.os.CATone.Charging.Telaidian
{
    /// <summary>
    /// 为了让访问特来电的Hub（本系统 —> 特来电平台）能以较少的网络负担保持长期连接，
    /// 访问特来电Hub的access token时开一个新的线程更新Token，并保证任何线程访问该类时能获取有效的Token。
    /// 单例类
    /// </summary>
    public class TelaidianAccessTokenManager
    {
        #region class public method

        /// <summary>
        /// 获取Token管理类的实例
        /// </summary>
        public static TelaidianAccessTokenManager GetManager()
        {
            // This first check is done without the lock, to save locking once a running manager
            // exists.
            if (null == _manager || !_manager._isRunning)
            {
                lock (_lockManager)
                {
                    // Inside the lock, any existing instance is returned even if it is stopped, so
                    // after Stop no new manager or thread is created here.
                    if (null != _manager)
                    {
                        return _manager;
                    }
                    _manager = new TelaidianAccessTokenManager();
                    // Start runs while holding the lock, so other callers wait until the first
                    // token fetch is done.
                    _manager.Start();
                }
            }
            return _manager;
        }

        public const string CATOKEN_OWNER = "123455555";

        #endregion

        #region instance public method

        /// <summary>
        /// 获取管理器内存储的Token
        /// </summary>
        public TelaidianAccessToken AccessToken { get; set; }

        /// <summary>
        /// Setting a new value keeps the old token as _lastCAToken, so clients that still hold it
        /// are not rejected at once.
        /// </summary>
        public TokenModel CAToken
        {
            get { return _caToken;}
            set
            {
                _lastCAToken = _caToken;
                _caToken = value;
                if (null != _lastCAToken)
                {
                    // The previous token stays valid for two minutes after it is replaced, even if
                    // its stored expiry was later.
                    _lastCAToken.ExpireDateTime = DateTime.Now.AddMinutes(2); //token过期后，两分钟内仍然是合法的
                }
            }
        }

        /// <summary>
        /// 刷新Token
        /// </summary>
        public void Refresh()
        {
            try
            {
                // Refresh is serialised so that overlapping calls do not interleave AccessToken
                // and _expireTime.
                lock (_lockRefresh)
                {
                    DateTime now = DateTime.Now;
                    TelaidianAccessToken tempT = GetAccessToken();
                    // A failed or null result keeps the old token and expiry, so Manage tries
                    // again on its next one-second tick.
                    if (tempT != null && tempT.SuccStat == 0)
                    {
                        AccessToken = tempT;
                        // Example: with TokenAvailableTime 7200 and a lead time of 60, the next
                        // refresh is due about 7140 s after now.
                        _expireTime = now.AddSeconds(AccessToken.TokenAvailableTime);
                        Logger.GetRoot().Info(string.Format("下一次刷新Token的时间大概在：{0}", DateUtil.Format(_expireTime)));
                    }
                }
            }
            catch (Exception exp)
            {
                Logger.GetRoot().Error("刷新Token时出现错误。", exp);
            }
        }


        /// <summary>
        /// 停止Token管理器
        /// </summary>
        public static void Stop()
        {
            if (null == _manager) return;
            Logger.GetRoot().Info("特来电平台Token管理器正在停止中......");
            // This only clears the flag; the worker thread leaves its loop within about a second.
            _manager._isRunning = false;
        }

        public TelaidianAccessToken UpdateAccessToken()
        {
            Logger.GetRoot().Info(string.Format("正在更新[{0}]特来电平台的access token...", ChargingConfig.TelaidianOperatorID));
            TelaidianAccessToken tempT = GetAccessToken();
            if (tempT != null && tempT.SuccStat == 0)
            {
                AccessToken = tempT;
            }
            return tempT;
        }

        /// <summary>
        /// The current and the previous token are both accepted while their expiry has not passed.
        /// </summary>
        public bool ValidateCAToken(string token)
        {
            if((null!= CAToken && CAToken.Token == token && CAToken.ExpireDateTime>= DateTime.Now)
                || (null != _lastCAToken && _lastCAToken.Token == token && _lastCAToken.ExpireDateTime >= DateTime.Now))
            {
                return true;
            }
            return false;
        }

        public int AheadOfTimeOnRefreshAccessToken
        {
            get
            {
                if (!_aheadOfTimeOnRefreshAccessToken.HasValue)
                {
                    // Default lead time is 60 seconds; a missing or unparsable config value keeps
                    // it.
                    _aheadOfTimeOnRefreshAccessToken = 60;
                    try
                    {
                        if (!String.IsNullOrEmpty(Config.Get("Telaidian.AccessToken.AheadOfTimeOnRefresh")))
                        {
                            _aheadOfTimeOnRefreshAccessToken = int.Parse(Config.Get("Telaidian.AccessToken.AheadOfTimeOnRefresh"));
                        }
                    }
                    catch (Exception)
                    {

                    }
                }
                return _aheadOfTimeOnRefreshAccessToken.Value;
            }
        }

        #endregion

        #region constructor

        private TelaidianAccessTokenManager() { }

        #endregion

        #region instance protected methods
        /// <summary>
        /// 启动Token管理器
        /// </summary>
        private void Start()
        {
            // If GetAccessToken fails it only logs and returns null, so start-up goes on and
            // Manage refreshes later because AccessToken is null.
            if (AccessToken == null)
            {
                try
                {
                    AccessToken = GetAccessToken();
                }
                catch (Exception exp)
                {
                    Logger.GetRoot().Error("获取Token时出现错误，特来电平台的Token管理器无法启动。", exp);
                    return;
                }

                try
                {
                    var tokenService = ObjectFactory.GetService<TokenService>();
                    var result = tokenService.GetTokenByType(CATOKEN_OWNER, 2);
                    if (null != result.Data2)
                    {
                        CAToken = result.Data2 as TokenModel;
                    }
                }
                catch (Exception exp)
                {
                    Logger.GetRoot().Error("获取车安通的Token时出现错误，特来电平台的Token管理器无法启动。", exp);
                    return;
                }
            }
            // When start-up returns early because of an exception, this flag stays false, and
            // GetManager still hands out that stopped instance.
            _isRunning = true;
            Thread thread = new Thread(new ThreadStart(Manage));
            thread.Start();
            Logger.GetRoot().Info("特来电平台的Token管理器已启动。");
        }

        /// <summary>
        /// 管理Token
        /// </summary>
        private void Manage()
        {
            // The first check waits the full lead time, which is 60 s by default.
            Thread.Sleep(AheadOfTimeOnRefreshAccessToken * 1000);
            while (_isRunning)
            {
                Thread.Sleep(1000);
                // A refresh is due once we are within the lead time of expiry, or when no token is
                // held.
                if(AccessToken == null || DateTime.Now >= _expireTime.AddSeconds(-AheadOfTimeOnRefreshAccessToken))
                {
                    Refresh();                    
                }             
            }
            Logger.GetRoot().Info("特来电平台的Token管理器已停止。");
        }

        /// <summary>
        /// 向特来电平台获取Token
        /// </summary>
        /// <returns>Token Raw值</returns>
        private TelaidianAccessToken GetAccessToken()
        {
            TelaidianAccessToken result = null;
            try
            {
                TelaidianService service = ObjectFactory.GetService<TelaidianService>();
                result = service.GetToken(ChargingConfig.CAOperatorID, ChargingConfig.TelaidianOperatorKey,
                                          ChargingConfig.TelaidianAesKey, ChargingConfig.TelaidianAesIV,
                                          ChargingConfig.TelaidianSignKey);
            }
            catch (Exception exp)
            {
                Logger.GetRoot().Error("获取特来电平台的access token时出现错误。", exp);
            }

            return result;         
        }
        #endregion

        #region instance fields

        private bool _isRunning = false;
        private DateTime _expireTime = DateTime.Now;
        private int? _aheadOfTimeOnRefreshAccessToken = null;
        private object _lockRefresh = new object();

        private TokenModel _lastCAToken = null;
        private TokenModel _caToken = null;

        #endregion

        #region class fields

        private static TelaidianAccessTokenManager _manager = null;
        private static object _lockManager = new object();

        #endregion
    }
}
