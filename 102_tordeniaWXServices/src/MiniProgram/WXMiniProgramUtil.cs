/*
 * Holds a lazily built, shared dictionary of mini program app users. The dictionary is filled by
 * subscribers to AppListCacheUpdated, not here. The first read of AppList, when it is unset and a
 * handler is attached, creates an empty dictionary, raises the event with it, then publishes it.
 * Setting AppList to null makes the next read build it again.
 */
using log4net;
using System;
using System.Collections.Generic;
using tordenia.Util;
using tordenia.CATone.WSProxy;

namespace tordenia.WXServices.MiniProgram
{
    public class WXMiniProgramUtil
    {
        /// <summary>
        /// The published cache; null before the first build or after a reset.
        /// </summary>
        private static Dictionary<string, AppUserBase> _appList = null;
        private static object _appListLock = new object();
        /// <summary>
        /// Non-null only while handlers are running.
        /// </summary>
        private static Dictionary<string, AppUserBase> _appListPending = null;

        public static event EventHandler<AppListCacheUpdateEventArgs> AppListCacheUpdated;

        public static Dictionary<string, AppUserBase> AppList
        {
            get
            {
                // With no handler attached, the getter returns null and builds nothing.
                if (_appList == null && AppListCacheUpdated != null)
                {
                    lock (_appListLock)
                    {
                        if (_appList == null)
                        {
                            // Held in a pending field while the event is raised, so a handler that reads AppList
                            // gets this instance and does not recurse; other threads wait on the lock.
                            if (_appListPending != null)
                            {
                                // Reached only by a read on the same thread during the event,
                                // since the lock is reentrant.
                                return _appListPending;
                            }
                            _appListPending = new Dictionary<string, AppUserBase>();
                            try
                            {
                                AppListCacheUpdated(null, new AppListCacheUpdateEventArgs(_appListPending));
                            }
                            finally
                            {
                                // Because this is in finally, whatever was filled is published
                                // even if a handler throws; the exception still reaches the
                                // reader.
                                _appList = _appListPending;
                                _appListPending = null;
                            }
                        }
                    }
                }

                return _appList;
            }
            set
            {
                // Assigned without the lock.
                _appList = value;
            }
        }
        
        /// <summary>
        /// 缓存中小程序唯一标识
        /// </summary>
        public static string AppID
        {
            get
            {
                // Read from Config on every access.
                return Config.Get("wx.mini.appID");
            }
        }

        /// <summary>
        /// 缓存中小程序的AppKey
        /// </summary>
        public static string AppKey
        {
            get
            {
                return Config.Get("wx.mini.appSecret");
            }
        }
    }

    /// <summary>
    /// Handlers fill AppList in place; the setter is private, so they cannot replace it.
    /// </summary>
    public class AppListCacheUpdateEventArgs : EventArgs
    {
        public Dictionary<string, AppUserBase> AppList  { get; private set; }

        /// <summary>
        /// 根据appList参数构造该args
        /// </summary>
        /// <param name="appList"></param>
        public AppListCacheUpdateEventArgs(Dictionary<string, AppUserBase> appList)
        {
            AppList = appList;
        }
    }
}
