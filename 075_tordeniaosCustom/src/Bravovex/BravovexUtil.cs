/*
 * Helpers for the Bravovex integration. They cover an app-list cache seeded with a default app and
 * MD5 hashing delegated to SecurityUtil. They also convert local door-event codes and plate-colour
 * names to standard code strings, and wrap a POST that attaches the app's security token as a
 * header. The token is looked up per appId through BravovexSecurityCredentialManager, so a
 * credential must exist before posting. AppListCacheUpdateEventArgs carries a dictionary for
 * subscribers of AppListCacheUpdated.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Linq;
using System.Net;

namespace tordenia.os.Custom.Bravovex
{
    public class BravovexUtil
    {
        //应用列表缓存
        private static Dictionary<string, BravovexAppInfo> _appList = new Dictionary<string, BravovexAppInfo>();
        /// <summary>
        /// Lock object used only by the AppList getter.
        /// </summary>
        private static object _lockAppList = new object();
        /// <summary>
        /// The first read seeds the cache with a default BravovexAppInfo keyed by its AppID. The lock
        /// covers only that seeding; the shared dictionary itself is returned.
        /// </summary>
        public static Dictionary<string, BravovexAppInfo> AppList
        {
            get
            {
                lock (_lockAppList)
                {
                    if (_appList.Count == 0)
                    {
                        BravovexAppInfo appInfo = new BravovexAppInfo();
                        // The key is the default instance's own AppID, so a lookup by that ID
                        // finds the seeded entry; once any entry exists this branch is skipped.
                        _appList.Add(appInfo.AppID, appInfo);
                    }
                    return _appList;
                }
            }
        }

        //应用列表缓存更新事件
        public static event EventHandler<AppListCacheUpdateEventArgs> AppListCacheUpdated;

        /// <summary>
        /// 计算字符串的MD5哈希值
        /// </summary>
        public static string Hash(string data)
        {   
            // Thin pass-through; the output format is whatever Util.SecurityUtil.Md5Hash returns.
            return Util.SecurityUtil.Md5Hash(data);
        }

        /// <summary>
        /// 将开关门事件类型转换为国标的事件类型编码
        /// </summary>
        public static string ConvertDoorEventTypeToBravovex(int doorEventType)
        {
            // Unlisted codes keep "9": 1 gives "2", 3 gives "3", 262 (0x106) gives "1", while 2
            // and any other value stay "9".
            string type = "9";
            switch (doorEventType)
            {
                case 1:
                    type = "2";
                    break;
                case 3:
                    type = "3";
                    break;
                case 0x106://262:
                    type = "1";
                    break;
                case 2:
                    break;
            }
            return type;
        }

        /// <summary>
        /// 将车牌颜色转为国标车牌颜色编码
        /// </summary>
        /// <param name="color"></param>
        /// <returns></returns>
        public static string GetPlateColorCode(string color)
        {
            // Null, empty or whitespace-only input gives "-1", and so does input that matches no
            // colour below.
            if (string.IsNullOrWhiteSpace(color))
            {
                return "-1";
            }
            // Substring tests run in a fixed order and the first match wins, so "黄绿" returns "2"
            // for yellow before green is checked.
            if (color.Contains("蓝"))
            {
                return "0";
            }
            if (color.Contains("黄"))
            {
                return "2";
            }
            if (color.Contains("白"))
            {
                return "3";
            }
            if (color.Contains("黑"))
            {
                return "1";
            }
            if (color.Contains("绿"))
            {
                return "4";
            }
            return "-1";
        }

        /// <summary>
        /// 该方法为对tordenia.os.Util.HttpHelper.CreatePostHttpResponse方法的包装类，
        /// 根据实际需要实现。
        /// </summary>
        /// <param name="posturl">_/request请求URL</param>
        /// <param name="data">请求数据，JSON格式</param>
        /// <param name="timeout">超时时间</param>
        /// <returns></returns>
        public static string CreatePostHttpResponse(string appId, string posturl, string data, int timeout = 10000)
        {
            // The credential check sits outside the try, so a missing credential or empty token
            // throws to the caller instead of returning null.
            BravovexSecurityCredential credential = BravovexSecurityCredentialManager.GetManager().GetSecurityCredential(appId);
            if (credential == null || string.IsNullOrEmpty(credential.Token))
            {
                throw new Exception("无法获取安全凭证");
            }
            WebHeaderCollection headers = new WebHeaderCollection();
            headers.Add("securityToken", credential.Token);
            try
            {
                // Any failure inside the request is logged and turned into null, so null means
                // either no response or an error.
                HttpWebResponse response = Util.HttpHelper.CreatePostHttpResponse(posturl, data, timeout, "application/JSON", null, null, headers, null);
                if (response == null)
                {
                    Util.Logger.GetRoot().Error("无应答内容。");
                    return null;
                }
                return Util.HttpHelper.GetResponseString(response);
            }
            catch (Exception e)
            {
                Util.Logger.GetRoot().Error("发送请求时出现错误。", e);
            }
            return null;
        }
    }

    /// <summary>
    /// 应用列表缓存更新通知的参数
    /// </summary>
    public class AppListCacheUpdateEventArgs : EventArgs
    {
        private Dictionary<string, BravovexAppInfo> _appList;
        public Dictionary<string, BravovexAppInfo> AppList
        {
            get { return _appList; }
            private set { _appList = value; }
        }

        /// <summary>
        /// Stores the caller's dictionary reference; the private setter keeps it fixed after
        /// construction.
        /// </summary>
        public AppListCacheUpdateEventArgs(Dictionary<string, BravovexAppInfo> appList)
        {
            AppList = appList;
        }
    }
}
