/*
 * Keeps a process-wide app list cache and sends JSON POST requests that carry a token. Each
 * request first fetches a security credential for the named app from the token manager and adds it
 * as a "token" header. It then posts through HttpHelper and returns the reply body as a string.
 */
using System;
using System.Collections.Generic;
using System.Net;
using tordenia.os.Util;

namespace tordenia.os.Custom.Zallelin
{
    /// <summary>
    /// 应用工具类。
    /// </summary>
    public class ZallelinUtil
    {
        /// <summary>
        /// 平台编号。
        /// </summary>
        public const string PLATFORM_NO = "Zallelin";

        /// <summary>
        /// 应用列表缓存。已开锁，调用时自动上锁。
        /// </summary>
        public static Dictionary<string, ZallelinAppInfo> AppList
        {
            get
            {
                lock (_lockAppList)
                {
                    // An empty cache is seeded with one default-constructed app info keyed by its
                    // AppName, so the getter does not return an empty dictionary.
                    if (_appList.Count == 0)
                    {
                        ZallelinAppInfo ai = new ZallelinAppInfo();
                        _appList.Add(ai.AppName, ai);
                    }
                    // Only the check and the seeding run under the lock; callers receive the
                    // shared dictionary itself.
                    return _appList;
                }
            }
        }

        /// <summary>
        /// 应用列表缓存锁。
        /// </summary>
        private static object _lockAppList = new object();

        /// <summary>
        /// 应用的缓存列表，以应用名称作为Key。
        /// </summary>
        private static Dictionary<string, ZallelinAppInfo> _appList = new Dictionary<string, ZallelinAppInfo>();
        
        /// <summary>
        /// 向指定的URL发送POST方式的请求并返回HttpWebResponse对象。
        /// </summary>
        /// <param name="appName">应用名称。</param>
        /// <param name="posturl">POST的URL。</param>
        /// <param name="data">POST提交的数据。</param>
        /// <param name="timeout">发送请求的超时等待时间，应答的时间不计算在内，单位毫秒，如果小于或等于0则采用默认值10000（10秒）。</param>
        /// <returns>请求的应答数据。</returns>
        public static string CreatePostHttpResponse(string appName, string posturl, string data, int timeout = 10000)
        {
            ZallelinResponse token = ZallelinTokenManager.GetManager().GetSecurityCredential(appName);
            // A missing credential, or one with empty Data, throws instead of returning null,
            // unlike the HTTP failures below.
            if (token == null || string.IsNullOrEmpty(token.Data))
            {
                throw new Exception("无法获取安全凭证");
            }

            WebHeaderCollection headers = new WebHeaderCollection();
            headers.Add("token", token.Data);
            
            string val;
            try
            {
                HttpWebResponse resp = HttpHelper.CreatePostHttpResponse(posturl, data, timeout, "application/JSON", null, null, headers);
                // Both a null response and any exception end in a logged error and a null result,
                // so callers must check for null.
                if (resp == null)
                {
                    Logger.GetRoot().Error("无应答内容。");
                    val = null;
                }
                else
                {
                    val = HttpHelper.GetResponseString(resp);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("发送请求时出现错误。", ex);
                val = null;
            }
            return val;
        }
    }
}
