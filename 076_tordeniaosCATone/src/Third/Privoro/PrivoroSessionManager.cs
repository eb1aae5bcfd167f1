/*
 * Keeps session tokens for registered Privoro apps fresh on a background thread. Apps live in a
 * shared static dictionary keyed by AppKey concatenated with ProductCode; adding one calls
 * GetManager, which builds and starts a new manager whenever none exists or the current one has
 * stopped. The manager thread wakes every 500 ms and logs in again for any app whose token is
 * missing or past its refresh time. Removing the last app or resetting to an empty list calls
 * Stop, which only clears the running flag so the thread exits after its current pass.
 */
using System;
using System.Collections.Generic;
using tordenia.os.Util;
using tordenia.os.CATone.Token;
using tordenia.os.CATone.Server;
using tordenia.os.Common;

namespace tordenia.os.CATone.Third.Privoro
{
    public class PrivoroSessionManager
    {
        #region 属性

        /// <summary>
        /// 平台编号（区域第三方平台设置中的PlatformNo）
        /// </summary>
        public const string PlatformNo = "Privoro";

        /// <summary>
        /// Single shared instance, replaced under _managerLock by GetManager once it stops running.
        /// </summary>
        private static PrivoroSessionManager _manager = null;
        private static object _managerLock = new object();
        /// <summary>
        /// 已授权酒店的应用信息列表
        /// </summary>
        private static Dictionary<string, ThirdAppInfo> _appList = new Dictionary<string, ThirdAppInfo>();

        /// <summary>
        /// Cleared by Stop; Manage checks it once per loop, so the thread ends at its next
        /// iteration rather than at once.
        /// </summary>
        private bool _isRunning = false;

        #endregion

        #region 只允许直接获取对象而不能直接构造及派生对象

        /// <summary>
        /// 私有构造函数，外部无法直接new调用（禁止外部实例化）
        /// </summary>
        private PrivoroSessionManager()
        {
        }

        #endregion

        /// <summary>
        /// 每一次对外获得Session管理类对象时检查管理器是否正常运行，否则启动重启它 【禁止外部实例化】
        /// </summary>
        /// <returns></returns>
        public static PrivoroSessionManager GetManager()
        {
            lock (_managerLock)
            {
                // A stopped manager is never restarted; a fresh one with its own thread takes its
                // place.
                if (_manager == null || !_manager._isRunning)
                {
                    _manager = new PrivoroSessionManager();
                    _manager.Start();
                }
            }
            return _manager;
        }

        #region 添加使用用户

        /// <summary>
        /// 添加或更新应用信息
        /// </summary>
        public static void AddAppInfo(ThirdAppInfo appUser)
        {
            lock (_appList)
            {
                // The key concatenates AppKey and ProductCode, so a second registration for the
                // same pair replaces the stored object.
                if (_appList.ContainsKey(appUser.AppKey + appUser.ProductCode))
                {
                    _appList[appUser.AppKey + appUser.ProductCode] = appUser;
                }
                else
                {
                    _appList.Add(appUser.AppKey + appUser.ProductCode, appUser);
                }
            }

            // Makes sure a refresh thread is running now that at least one app exists.
            GetManager();
        }

        public static void RemoveAppInfo(string key)
        {
            lock (_appList)
            {
                _appList.Remove(key);
            }
            // Stopping on an empty list lets the thread end; a later AddAppInfo starts a new one.
            if (_appList == null || _appList.Count == 0)
            {
                Stop();
            }
        }

        public static void ResetAppList(Dictionary<string, ThirdAppInfo> appList)
        {
            lock (_appList)
            {
                // A null argument becomes an empty dictionary, which then stops the manager below.
                _appList = appList ?? new Dictionary<string, ThirdAppInfo>();
            }
            if (_appList == null || _appList.Count == 0)
            {
                Stop();
            }
        }
        #endregion 添加使用用户


        #region 启动与停止及管理

        /// <summary>
        /// 启动
        /// </summary>
        private void Start()
        {
            _isRunning = true;
            var thread = new System.Threading.Thread(Manage);
            thread.Start();
            Logger.GetRoot().Info("杭州西软酒店管理平台的Session管理器已启动。");
        }

        /// <summary>
        /// 管理线程正在执行的方法
        /// </summary>
        void Manage()
        {
            while (_isRunning)
            {
                try
                {
                    System.Threading.Thread.Sleep(500);
                    foreach (ThirdAppInfo appUser in _appList.Values)
                    {
                        // Skips apps whose token is still before its refresh time; a null token,
                        // including one left by a failed login, is retried on the next 500 ms
                        // pass.
                        if (appUser.Token != null && DateTime.Now < appUser.Token.RefreshDateTime)
                        {
                            continue;
                        }
                        appUser.Token = GetAccessToken(appUser);
                    }
                }
                catch (System.Threading.ThreadAbortException)
                {
                    // 线程取消异常会自动继续向上抛，此处什么也不做
                }
                catch (Exception e)
                {
                    Logger.GetRoot().Error("刷新Session时出现错误。", e);
                }
            }
            Logger.GetRoot().Info("杭州西软酒店管理平台的Session管理器已停止。");
        }

        /// <summary>
        /// 停止管理器
        /// </summary>
        public static void Stop()
        {
            // With no manager created yet there is no thread to stop.
            if (_manager == null)
            {
                return;
            }
            Logger.GetRoot().Info("杭州西软酒店管理平台Session管理器正在停止中......");
            _manager._isRunning = false;
        }

        #endregion

        #region 接口方法
        /// <summary>
        /// 获取指定酒店的Session，如果没有找到授权酒店则会抛出异常
        /// </summary>
        /// <param name="appkey"></param>
        /// <param name="hotelId"></param>
        /// <returns></returns>
        public TokenModel GetAccessToken(string appkey, string hotelId)
        {
            string hotelKey = appkey + hotelId;
            if (_appList.ContainsKey(hotelKey) == false)
            {
                throw new CAException((int)ErrorCode.不存在此用户, string.Format("不存在授权酒店【{0},{1}】", appkey, hotelId));
            }
            ThirdAppInfo appUser = _appList[hotelKey];
            // Returns any cached token without checking its refresh time; only when no token
            // exists yet does this call log in.
            if (appUser.Token != null)
            {
                return appUser.Token;
            }
            return UpdateAccessToken(appkey, hotelId);
        }

        /// <summary>
        /// 强制更新指定酒店的Session
        /// </summary>
        /// <param name="appkey"></param>
        /// <param name="hotelId"></param>
        public TokenModel UpdateAccessToken(string appkey, string hotelId)
        {
            // Logs in again regardless of the current token and stores the result, which is null
            // if the login fails.
            string hotelKey = appkey + hotelId;
            if (_appList.ContainsKey(hotelKey) == false)
            {
                throw new CAException((int)ErrorCode.不存在此用户, string.Format("不存在授权酒店【{0},{1}】", appkey, hotelId));
            }
            Logger.GetRoot().Info(string.Format("正在更新指定用户[{0},{1}]的杭州西软酒店管理平台的Session...", appkey, hotelId));
            ThirdAppInfo appUser = _appList[hotelKey];
            appUser.Token = GetAccessToken(appUser);
            return appUser.Token;
        }

        /// <summary>
        /// 执行实际获取Session的工作
        /// </summary>
        /// <param name="appUser"></param>
        /// <returns></returns>
        private TokenModel GetAccessToken(ThirdAppInfo appUser)
        {
            TokenModel session = null;
            try
            {
                var service = ObjectFactory.GetService<PrivoroThirdService>();
                var result = service.Login(appUser.Url, appUser.AppSecret, appUser.AppKey, appUser.ProductCode);
                if (result.Success)
                {
                    PrivoroLoginResponse res = result as PrivoroLoginResponse;
                    session = new TokenModel();
                    session.Token = res.Session;
                    // Refreshes early by AheadOfTimeOnRefreshAccessToken seconds: with ExpiresIn
                    // 7200 and an ahead time of 300, the next refresh comes 6900 seconds from now.
                    session.RefreshDateTime = DateTime.Now.AddSeconds(res.ExpiresIn - appUser.AheadOfTimeOnRefreshAccessToken);
                    Logger.GetRoot().Info(string.Format("[{0},{1}]下一次刷新杭州西软酒店管理平台的Session的时间大概在：{2}",
                        appUser.AppKey, appUser.ProductCode, DateUtil.Format(session.RefreshDateTime)));
                }
            }
            catch (Exception e)
            {
                // Errors are logged and swallowed, so callers receive null instead of an
                // exception.
                Logger.GetRoot().Error("获取杭州西软酒店管理平台的Session时出现错误。", e);
            }
            return session;
        }

        #endregion
    }
}
