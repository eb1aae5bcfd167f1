/*
 * Keeps the access token for the configured app id in a process-wide singleton and refreshes it on
 * a background thread. GetManager builds and starts a new instance whenever none exists or the
 * current one is not running. Start fetches the token once, synchronously, and then launches
 * Manage. Manage polls every 500 ms and refetches when the list is empty or the lead time before
 * expiry has been reached. Each fetch replaces the whole dictionary, and Stop clears the running
 * flag so the loop ends on its next check.
 */
using System;
using System.Collections.Generic;
using System.Threading;

using tordenia.os.Util;

namespace tordenia.os.Custom.Ixvofen
{
    /// <summary>
    /// access token后台管理者
    /// </summary>
    public class IxvofenAccessTokenManager : IDisposable
    {
        /// <summary>
        /// 是否运行中
        /// </summary>
        private bool _isRunning = false;

        /// <summary>
        /// AccessToken过期时间
        /// </summary>
        private DateTime _expireTime = DateTime.Now;

        /// <summary>
        /// 提前刷新接入凭证提前的时间(单位:秒)
        /// </summary>
        private int? _aheadOfTimeOnRefreshAccessToken = null;

        #region Singleton

        /// <summary>
        /// 这个构造函数是一个私有构造函数，可以屏蔽掉在外面申请新实例
        /// </summary>
        private IxvofenAccessTokenManager()
        { }

        /// <summary>
        /// 这是一个私有静态的实例变量，用来缓存最开始创建的那个实例
        /// </summary>
        private static IxvofenAccessTokenManager _manager = null;

        /// <summary>
        /// 这是一个用来锁定的静态对象变量
        /// </summary>
        private static object _lockManager = new object();

        /// <summary>
        /// 指向实例
        /// </summary>
        /// <returns>返回实例</returns>
        public static IxvofenAccessTokenManager GetManager()
        {
            //锁定确保线程安全
            lock (_lockManager)
            {
                // A stopped instance is replaced rather than restarted, so a call after Stop
                // builds a fresh manager and launches a new thread.
                if (_manager == null || _manager._isRunning == false)
                {
                    _manager = new IxvofenAccessTokenManager();

                    //启动实例
                    _manager.Start();
                }
            }

            // Returned outside the lock; Start may have failed, leaving _isRunning false and
            // AccessTokenList empty or null.
            return _manager;
        }

        #endregion

        /// <summary>
        /// 所有未过期的access token的集合属性，key是appid，value是access token
        /// </summary>
        private Dictionary<string, IxvofenToken> _accessTokenList;

        /// <summary>
        /// 所有未过期的access token的集合属性
        /// </summary>
        public Dictionary<string, IxvofenToken> AccessTokenList
        {
            get { return _accessTokenList; }
            set { _accessTokenList = value; }
        }

        /// <summary>
        /// 提前刷新access token的时间(秒数)
        /// </summary>
        public int AheadOfTimeOnRefreshAccessToken
        {
            get
            {
                if (_aheadOfTimeOnRefreshAccessToken == null)
                {
                    try
                    {
                        // The lead time is read once and cached. A missing or non-numeric key,
                        // which makes Int32.Parse throw, gives 300 seconds.
                        _aheadOfTimeOnRefreshAccessToken = Int32.Parse(Config.Get("Ixvofen.Token.Interval"));
                    }
                    catch (Exception)
                    {
                        _aheadOfTimeOnRefreshAccessToken = 300;
                    }
                }
                return (int)_aheadOfTimeOnRefreshAccessToken;
            }
        }

        /// <summary>
        /// 停止
        /// </summary>
        public static void Stop()
        {
            // Stop acts on the current singleton only. It does not wait for the polling thread to
            // finish.
            if (_manager == null)
            {
                return;
            }
            Logger.GetRoot().Info("滨江区智慧安防小区平台的access token管理器正在停止中......");
            _manager._isRunning = false;
        }

        /// <summary>
        /// 执行启动
        /// </summary>
        private void Start()
        {
            if (_isRunning)
            {
                return;
            }
            // Set before the first fetch; an exception below clears it again so the instance is
            // recreated later.
            _isRunning = true;
            // A fresh instance has no list yet, so the first fetch always happens here. Any
            // exception aborts startup before the thread is created.
            if (AccessTokenList == null)
            {
                try
                {
                    //获取access token
                    GetAllAccessToken();
                }
                catch (Exception e)
                {
                    Logger.GetRoot().Error("获取access token时出现错误，滨江区智慧安防小区平台的access token管理器无法启动。", e);
                    _isRunning = false;
                    return;
                }
            }

            //启动线程
            Thread thread = new Thread(Manage);
            // The thread is a foreground thread by default, so it keeps the process alive until
            // Stop clears the flag.
            thread.Start();
            Logger.GetRoot().Info("滨江区智慧安防小区平台的access token管理器已启动。");
        }

        /// <summary>
        /// 线程的执行主体
        /// </summary>
        private void Manage()
        {
            while (_isRunning)
            {
                Thread.Sleep(500);
                // If a token valid for 2 hours is fetched at 10:00, expiry is 12:00, and with the
                // 300-second lead, refreshes start at 11:55. An empty list triggers a retry on
                // every 500 ms poll.
                if (AccessTokenList == null || AccessTokenList.Count == 0 || DateTime.Now >= _expireTime.AddSeconds(-AheadOfTimeOnRefreshAccessToken))
                {
                    try
                    {
                        //刷新access token
                        GetAllAccessToken();
                    }
                    catch (Exception e)
                    {
                        Logger.GetRoot().Error("刷新滨江区智慧安防小区平台的access token时出现错误。", e);
                    }
                }
            }
            Logger.GetRoot().Info("滨江区智慧安防小区平台的access token管理器已停止。");
        }

        /// <summary>
        /// 获取所有小区的access token
        /// </summary>
        private void GetAllAccessToken()
        {
            Dictionary<string, IxvofenToken> newAccessTokenList = new Dictionary<string, IxvofenToken>();
            // The expiry base is taken before the request, so request latency shortens the
            // computed lifetime rather than extending it.
            DateTime nextExpireTime = DateTime.Now;
            //获取access token
            IxvofenToken accessToken = GetAccessToken(IxvofenConfig.Appid);
            // A failed fetch leaves the new list empty and _expireTime unchanged. The empty list
            // then makes Manage retry.
            if (accessToken != null && !string.IsNullOrEmpty(accessToken.Data.Token))
            {
                //请求成功
                newAccessTokenList.Add(IxvofenConfig.Appid, accessToken);//加入AccessToken列表
                // Period is treated as a number of hours when computing expiry.
                if (newAccessTokenList.Count > 0)
                {
                    //计算AccessToken的过期时间
                    _expireTime = nextExpireTime.AddHours(accessToken.Data.Period);
                }
            }



            //更新AccessTokenList
            AccessTokenList = newAccessTokenList;
        }

        /// <summary>
        /// 获取access token
        /// </summary>
        public IxvofenToken GetAccessToken(string appid)
        {
            // If the service call throws, the caller receives this empty token rather than null.
            IxvofenToken accessToken = new IxvofenToken();
            IxvofenService imapService = ObjectFactory.GetService<IxvofenService>();
            try
            {
                IxvofenTokenRequest request = new IxvofenTokenRequest
                {
                    AppId = appid
                };
                accessToken = imapService.GetToken(request);
                // A response counts as failed when its error code differs from SUCCESS or its
                // token is blank.
                if (accessToken == null || accessToken.Data == null || accessToken.ErrCode != IxvofenConfig.SUCCESS || string.IsNullOrWhiteSpace(accessToken.Data.Token))
                {
                    return new IxvofenToken(IxvofenConfig.FAILE, "token获取失败");
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("获取滨江区智慧安防小区平台的access token时出现错误。", ex);
            }
            return accessToken;
        }
        #region IDisposable 成员

        public void Dispose()
        {
            // Disposing stops the shared singleton, not just this reference.
            Stop();
        }

        #endregion
    }
}
