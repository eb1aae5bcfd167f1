/*
 * Carries the cached app-list dictionary to AppListCacheUpdated handlers, passing the cache's own
 * instance rather than a copy.
 */
using System;
using System.Collections.Generic;

namespace tordenia.os.Custom.SzZhtc
{
    public class AppListCacheUpdateEventArgs : EventArgs
    {
        public Dictionary<string, SzZhtcAppInfo> AppList { get; private set; }
       
        public AppListCacheUpdateEventArgs(Dictionary<string, SzZhtcAppInfo> appList) {
            AppList = appList;
        }
    }
}
