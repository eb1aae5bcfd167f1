/*
 * Event data that hands subscribers the app list dictionary keyed by string. The constructor
 * stores the reference it receives, and the private setter keeps outside code from swapping it.
 */
using System;
using System.Collections.Generic;

namespace tordenia.os.Custom.Zallelin
{
    /// <summary>
    /// 应用程序列表缓存更新事件参数。
    /// </summary>
    public class AppListCacheUpdateEventArgs : EventArgs
    {
        /// <summary>
        /// 获取应用程序列表。
        /// </summary>
        public Dictionary<string, ZallelinAppInfo> AppList { get; private set; }

        /// <summary>
        /// 初始化事件参数。
        /// </summary>
        /// <param name="appList">应用程序列表。</param>
        public AppListCacheUpdateEventArgs(Dictionary<string, ZallelinAppInfo> appList)
        {
            this.AppList = appList;
        }
    }
}
