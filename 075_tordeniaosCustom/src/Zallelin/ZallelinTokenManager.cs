/*
 * Keeps one shared set of Zallelin tokens, keyed by app name, fresh in the background. GetManager
 * creates and starts the singleton under a lock. Start fetches all tokens once, then runs Manage
 * on a new thread that refetches every 500 ms when the set is empty or expiry is near. Each fetch
 * builds a fresh dictionary and swaps it in whole, and GetSecurityCredential reads whichever
 * dictionary is current. Stop only clears the running flag, which ends the loop.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using tordenia.os.Util;

namespace tordenia.os.Custom.Zallelin
{
    /// <summary>
    /// 苏州产业园平台的安全凭证管理器
    /// </summary>
    public class ZallelinTokenManager : IDisposable
    {
        /// <summary>
        /// 安全凭证集合
        /// </summary>
        public Dictionary<string, ZallelinResponse> SecurityCredentialList { get; set; }

        /// <summary>
        /// 提前刷新安全凭证的时长
        /// </summary>
        public int AheadOfTimeOnRefreshSecurityCredential
        {
            // Read from config once and then cached; a missing or non-integer value falls back to
            // 120. Manage uses this value as seconds.
            get
            {
                if (!_aheadOfTimeOnRefreshSecurityCredential.HasValue)
                {
                    try
                    {
                        _aheadOfTimeOnRefreshSecurityCredential = int.Parse(Config.Get("Bravovex.AheadOfTimeOnRefreshSecurityCredential"));
                    }
                    catch (Exception)
                    {
                        _aheadOfTimeOnRefreshSecurityCredential = 120;
                    }
                }
                return _aheadOfTimeOnRefreshSecurityCredential.Value;
            }
        }

        #region 单例

        private static ZallelinTokenManager _manager = null;
        private static object _lockManager = new object();

        /// <summary>
        /// 启动苏州产业园平台的安全凭证管理器
        /// </summary>
        public static ZallelinTokenManager GetManager()
        {
            lock (_lockManager)
            {
                // A stopped manager, or one whose first fetch failed, is replaced by a new
                // instance. That first fetch runs while the lock is still held.
                if (_manager == null || !_manager._isRunning)
                {
                    _manager = new ZallelinTokenManager();
                    _manager.Start();
                }
                return _manager;
            }
        }

        /// <summary>
        /// 停止苏州产业园平台的安全凭证管理器
        /// </summary>
        public static void Stop()
        {
            if (_manager == null)
                return;
            Logger.GetRoot().Info("苏州产业园平台的安全凭证管理器正在停止中......");
            // No lock is taken here; the background loop notices within about one 500 ms sleep and
            // exits.
            _manager._isRunning = false;
        }
        #endregion

        /// <summary>
        /// 获取指定APPID的安全凭证
        /// </summary>
        /// <param name="appid">APP ID</param>
        /// <returns></returns>
        public ZallelinResponse GetSecurityCredential(string appid)
        {
            // Returns null when no set is loaded yet or when appid has no token in it.
            if (SecurityCredentialList != null && SecurityCredentialList.ContainsKey(appid))
            {
                return SecurityCredentialList[appid];
            }
            return null;
        }

        private bool _isRunning = false;
        private DateTime _expireTime = DateTime.Now;
        private int? _aheadOfTimeOnRefreshSecurityCredential = null;

        private ZallelinTokenManager()
        {
        }
        /// <summary>
        /// 清理安全凭证
        /// </summary>
        public void CleaerToken()
        {
            // An empty set makes the next Manage pass refetch.
            SecurityCredentialList.Clear();
        }
        /// <summary>
        /// 启动苏州产业园平台的安全凭证管理器
        /// </summary>
        private void Start()
        {
            if (_isRunning)
            {
                return;
            }
            // Set before the first fetch; a failed fetch clears it again so that GetManager
            // replaces the instance.
            _isRunning = true;

            // 获取全部安全凭证
            if (SecurityCredentialList == null)
            {
                try
                {
                    GetAllSecurityCredential();
                }
                catch (Exception e)
                {
                    Logger.GetRoot().Error("获取安全凭证时出现错误，苏州产业园平台的安全凭证管理器无法启动。", e);
                    _isRunning = false;
                    return;
                }
            }

            // 处理安全凭证的线程
            Thread thr = new Thread(Manage);
            // A new Thread is a foreground thread by default, so it keeps the process alive until
            // Stop is called.
            thr.Start();
            Logger.GetRoot().Info("苏州产业园平台的安全凭证管理器已启动。");
        }
        /// <summary>
        /// 安全凭证管理线程
        /// </summary>
        private void Manage()
        {
            while (_isRunning)
            {
                // Example: tokens fetched at 10:00 expire at 10:30, and with the 120-second lead
                // the refetch starts at 10:28. A fetch that stores nothing leaves the expiry
                // unmoved, so the empty set is retried on every pass.
                Thread.Sleep(500);
                // 及时更新安全凭证
                if (SecurityCredentialList == null || SecurityCredentialList.Count == 0 || DateTime.Now >= _expireTime.AddSeconds(-AheadOfTimeOnRefreshSecurityCredential))
                {
                    try
                    {
                        GetAllSecurityCredential();
                    }
                    catch (Exception e)
                    {
                        // Errors are logged and the loop continues. The previous set stays in
                        // place, because it is replaced only after a fetch completes.
                        Logger.GetRoot().Error("刷新苏州产业园平台的安全凭证时出现错误。", e);
                    }
                }
            }
            Logger.GetRoot().Info("苏州产业园平台的安全凭证管理器已停止。");
        }

        private void GetAllSecurityCredential()
        {
            // 安全凭证容器
            Dictionary<string, ZallelinResponse> securityCredentialList = new Dictionary<string, ZallelinResponse>();
            // 调用的服务
            var service = ObjectFactory.GetService<ZallelinService>();
            // AppList stays locked for the whole fetch, so it cannot change while it is being
            // iterated.
            lock (ZallelinUtil.AppList)
            {
                if (ZallelinUtil.AppList.Count > 0)
                {
                    // 获取一批安全凭证的时间
                    var dt = DateTime.Now;
                    foreach (var app in ZallelinUtil.AppList.Values)
                    {
                        // Apps that share an AppName are fetched only once.
                        if (securityCredentialList.ContainsKey(app.AppName))
                        {
                            continue;
                        }
                        var getRsp = service.GetToken(app.AppName);
                        // A failure code aborts the whole batch, so none of the tokens fetched so
                        // far replace the current set.
                        if (getRsp.ReturnCode == ZallelinConfig.STATUS_FAUIL)
                        {
                            throw new Exception(getRsp.Message);
                        }
                        var data = getRsp;
                        if (data != null && !string.IsNullOrEmpty(data.Data))
                        {
                            securityCredentialList.Add(app.AppName, data);
                        }
                    }
                    // The expiry moves only when at least one token was stored. It is set to the
                    // time before the batch started plus 30 minutes.
                    if (securityCredentialList.Count > 0)
                    {
                        // 30分钟后过期
                        _expireTime = dt.AddMinutes(30);
                    }
                }
            }

            // This also runs when AppList is empty, which installs an empty set.
            SecurityCredentialList = securityCredentialList;
        }

        #region IDisposable 成员
        public void Dispose()
        {
            // Stop acts on the static singleton, not necessarily on this instance.
            Stop();
        }
        #endregion
    }
}
