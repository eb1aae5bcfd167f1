/*
 * Keeps one process-wide cache of access tokens and refreshes it on a background thread.
 * GetManager creates and starts the singleton under a lock, and builds a new one whenever the
 * current instance is no longer running. Start does a first fetch synchronously. Manage then polls
 * every 500 ms and calls GetAllAccessToken once the cache is empty or the time left before
 * _expireTime falls within AheadOfTimeOnRefreshAccessToken. GetAllAccessToken swaps in a whole new
 * dictionary and sets _expireTime, which GetAccessToken also reads to choose between the cache and
 * a new service call. Stop only clears the running flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using tordenia.os.Util;
using System.ServiceModel;
using System.Threading;

namespace tordenia.os.Custom.Lordevel
{
    /// <summary>
    /// 太仓智慧停车平台的access token管理器
    /// </summary>
    public class LordevelAccessTokenManager:IDisposable
    {
        /// <summary>
        /// 本类的唯一实例
        /// </summary>
        private static LordevelAccessTokenManager _manager = null;
        /// <summary>
        /// 保护本类唯一实例的线程锁
        /// </summary>
        private static object _lockManager = new object();

        /// <summary>
        /// Keyed by app ID; only LordevelConfig.Appid is ever added by GetAllAccessToken.
        /// </summary>
        private Dictionary<string, LordevelToken> _accessTokenList;

        /// <summary>
        /// 存储access token的字典
        /// </summary>
        public Dictionary<string, LordevelToken> AccessTokenList { get => _accessTokenList; set => _accessTokenList = value; }

        /// <summary>
        /// 管理器是否正在运行的标志
        /// </summary>
        private bool _isRunning = false;

        /// <summary>
        /// 存储access token的字典的有效时间
        /// </summary>
        private DateTime _expireTime = DateTime.Now;

        /// <summary>
        /// 提前刷新access token的时间（秒）
        /// </summary>
        private int? _aheadOfTimeOnRefreshAccessToken = null;
        /// <summary>
        /// 提前刷新access token的时间（秒）
        /// </summary>
        public int AheadOfTimeOnRefreshAccessToken
        {
            // Read once and cached; a missing or non-numeric Ixvofen.Token.Interval setting falls
            // back to 300 seconds for the life of the instance.
            get
            {
                if (!_aheadOfTimeOnRefreshAccessToken.HasValue)
                {
                    try
                    {
                        _aheadOfTimeOnRefreshAccessToken = int.Parse(Config.Get("Ixvofen.Token.Interval"));
                    }
                    catch (Exception)
                    {
                        _aheadOfTimeOnRefreshAccessToken = 300; //5 分钟
                    }
                }
                return _aheadOfTimeOnRefreshAccessToken.Value;
            }
        }

        /// <summary>
        /// 获取本类的唯一实例
        /// </summary>
        /// <returns>LordevelAccessTokenManager</returns>
        public static LordevelAccessTokenManager GetManager()
        {
            // The lock keeps two threads from each creating and starting their own instance at the
            // same time.
            lock (_lockManager)
            {
                // A stopped instance is replaced rather than restarted. Its old thread leaves its
                // loop on its own, since that instance's _isRunning is false.
                if (_manager == null || !_manager._isRunning)
                {
                    _manager = new LordevelAccessTokenManager();
                    _manager.Start();
                }
            }
            return _manager;
        }

        /// <summary>
        /// 停止access token管理器
        /// </summary>
        public static void Stop()
        {
            // Stop does not wait for the thread. Manage sees the cleared flag after its current
            // sleep or fetch finishes.
            if (_manager == null) return;
            Logger.GetRoot().Info("太仓智慧停车平台的access token管理器正在停止中......");
            _manager._isRunning = false;
        }

        /// <summary>
        /// 构造方法（Private）
        /// </summary>
        private LordevelAccessTokenManager() { }

        /// <summary>
        /// 启动access token管理器
        /// </summary>
        private void Start()
        {
            if (_isRunning) return;

            // Set before the first fetch; a failed fetch clears it again so GetManager rebuilds
            // the manager on the next call.
            _isRunning = true;

            // A freshly constructed instance has no dictionary yet, so the first fetch happens
            // here before the polling thread exists.
            if (AccessTokenList == null)
            {
                try
                {
                    GetAllAccessToken();
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error("获取access token时出现错误，太仓智慧停车平台的access token管理器无法启动。", ex);
                    _isRunning = false;
                    return;
                }
            }

            // A thread made this way is a foreground thread, so the loop keeps the process alive
            // until Stop clears _isRunning.
            Thread thManager = new Thread(Manage);
            thManager.Start();
            Logger.GetRoot().Info("太仓智慧停车平台的access token管理器已启动。");
        }

        /// <summary>
        /// 管理access token
        /// </summary>
        private void Manage()
        {
            while (_isRunning)
            {
                Thread.Sleep(500);
                // For example, with ExpiresIn 7200 and the 300-second lead, a refresh starts 6900
                // seconds after the last fetch began. An empty dictionary left by a failed fetch
                // instead causes a retry on every 500 ms pass.
                if (AccessTokenList == null || AccessTokenList.Count == 0 ||
                    DateTime.Now >= _expireTime.AddSeconds(-AheadOfTimeOnRefreshAccessToken))
                {
                    try
                    {
                        GetAllAccessToken();
                    }
                    catch (Exception ex)
                    {
                        Logger.GetRoot().Error("刷新太仓智慧停车平台的access token时出现错误。", ex);
                    }
                }
            }
            Logger.GetRoot().Info("太仓智慧停车平台的access token管理器已停止。");
        }

        /// <summary>
        /// 获取全部access token
        /// </summary>
        private void GetAllAccessToken()
        {
            Dictionary<string, LordevelToken> tokenList = new Dictionary<string, LordevelToken>();
            // The time is taken before the request, so expiry is counted from when the call began
            // and not from when the reply arrived.
            DateTime date = DateTime.Now;
            // The cache test in GetAccessToken fails under the same conditions that trigger a
            // refresh, so this normally asks the service for a new token.
            LordevelToken at = GetAccessToken(LordevelConfig.Appid);
            if (at != null && !string.IsNullOrEmpty(at.AccessToken))
            {
                tokenList.Add(LordevelConfig.Appid, at);
                if (tokenList.Count > 0) _expireTime = date.AddSeconds(at. ExpiresIn);
            }
            // The dictionary is replaced whole. After a failed fetch it is empty and _expireTime
            // is unchanged, which Manage treats as a reason to retry.
            AccessTokenList = tokenList;
        }

        /// <summary>
        /// 获取单个access token
        /// </summary>
        /// <param name="appid"></param>
        /// <returns>LordevelToken</returns>
        public LordevelToken GetAccessToken(string appid)
        {
            // A cache hit needs the app ID to be present and the current time to still be before
            // the lead window that ends at _expireTime.
            if (AccessTokenList != null && AccessTokenList.Any() &&
                AccessTokenList.ContainsKey(appid) &&
                DateTime.Now <= _expireTime.AddSeconds(-AheadOfTimeOnRefreshAccessToken))//提前刷新token
            {
                return AccessTokenList[appid];
            }
            else
            {
                // If GetToken throws, the error is logged and this blank object is returned rather
                // than null. Callers must therefore test AccessToken themselves, as
                // GetAllAccessToken does.
                LordevelToken accessToken = new LordevelToken();
                // This lookup sits outside the try below, so an exception from it reaches the
                // caller; when that caller is Start, startup is abandoned.
                LordevelService _service = ObjectFactory.GetService<LordevelService>();
                try
                {
                    var req = new LordevelTokenRequest { Appid = appid};
                    accessToken = _service.GetToken(req);
                    if (accessToken == null || string.IsNullOrWhiteSpace(accessToken.AccessToken))
                    {
                        return null;
                    }
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error("获取太仓智慧停车平台的access token时出现错误。", ex);
                }
                return accessToken;
            }
        }

        /// <summary>
        /// Dispose calls the static Stop, which clears the flag on whichever instance _manager
        /// currently holds.
        /// </summary>
        public void Dispose()
        {
            Stop();
        }
    }
}
