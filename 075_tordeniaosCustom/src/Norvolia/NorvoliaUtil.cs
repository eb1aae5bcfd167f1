/*
 * Builds signed form-encoded POST requests for a remote gateway and keeps a process-wide cache of
 * per-app gateway settings. The cache is filled lazily: reading AppList while it is empty raises
 * AppListCacheUpdated with the live dictionary, so a subscriber can populate it in place.
 * CreatePostHttpResponse looks up the app and fetches an access token unless the call is itself a
 * token request. It then signs method, token, timestamp, nonce and sorted parameters, and posts
 * the data with the signature in a header and the timestamp and nonce in the query string.
 */
using tordenia.os.Util;
using Newtonsoft.Json.Linq;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using HttpPostData = TordeNia.Common.HttpPostData;

namespace tordenia.os.Custom.Norvolia
{
    public class NorvoliaUtil
    {
        static Dictionary<string, NorvoliaGateInfo> _appList = new Dictionary<string, NorvoliaGateInfo>();
        static readonly object _appListLock = new object();

        public static event EventHandler<AppListCacheUpdateEventArgs> AppListCacheUpdated;
        public static Dictionary<string, NorvoliaGateInfo> AppList
        {
            get
            {
                // The handler runs inside the lock, so entries it adds are in place before the
                // same dictionary is returned. If no subscriber is attached, an empty dictionary
                // comes back.
                lock (_appListLock)
                {
                    EventHandler<AppListCacheUpdateEventArgs> handler = AppListCacheUpdated;
                    if (_appList.Count == 0 && handler != null)
                    {
                        handler(null, new AppListCacheUpdateEventArgs(_appList));
                    }
                    return _appList;
                }
            }
            set
            {
                // Assigning null empties the current dictionary instead of storing null, so the
                // getter never returns null.
                if (value == null)
                {
                    _appList.Clear();
                }
                else
                {
                    _appList = value;
                }
            }
        }
        public static string CreateNoncestr()
        {
            // A GUID without hyphens: 32 hex characters, new on every call.
            return Guid.NewGuid().ToString().Replace("-", "");
        }

        public static string CreateTimestamp()
        {
            // Three zeros are appended to the text, e.g. 123 becomes 123000.
            return DateUtil.CreateTimestamp() + "000";
        }

        /// <summary>
        /// Concatenates the key and value of every field except signature and empty values, ordered
        /// by key with no separators, e.g. {b:2, a:1, c:""} gives a1b2. Keys are sorted with the
        /// default comparer, which compares strings culture-sensitively rather than ordinally.
        /// String values render without quotes.
        /// </summary>
        private static string GetParamStr(JObject data, bool allowEmpty = false)
        {
            Hashtable dict = new Hashtable();
            
            foreach (var kv in data)
            {
                if (kv.Key == "signature" 
                    || kv.Value.ToString() == "")
                {
                    // 跳过，不是表单
                    continue;
                }

                dict.Add(kv.Key, kv.Value);
            }
            ArrayList akeys = new ArrayList(dict.Keys);

            akeys.Sort();
            StringBuilder sb = new StringBuilder();

            foreach (string k in akeys)
            {
                object v = dict[k];

                if (!allowEmpty && v.ToString() == "")
                {
                    // 跳过，empty字符串
                    continue;
                }

                sb.Append(k);
                sb.Append(v);
            }

            return sb.ToString();
        }

        public static string GenerateSign(string msgKey, ReqResult request)
        {

            string paramStr = GetParamStr((JObject)request.Data);

            // request.Data must be a JObject, or the cast above throws. For token requests AppKey
            // is null and adds an empty segment to this string.
            string signStr = $"{request.Method}{request.AppKey}{request.Timestamp}{request.Nonce}{paramStr}";
            return SecurityUtil.Md5Hash(signStr);
        }

        /// <summary>
        /// 创建post方式的http请求
        /// </summary>
        /// <param name="appId"></param>
        /// <param name="posturl"></param>
        /// <param name="postData"></param>
        /// <param name="timeout"></param>
        /// <param name="requestToken">是否为请求token的接口，为true时不获取accesstoken，也不加到请求头中</param>
        /// <returns></returns>
        public static HttpWebResponse CreatePostHttpResponse(string appId, string posturl, JObject postData, int timeout = 10000, bool requestToken = false)
        {
            // Throws KeyNotFoundException if appId is not in the cache, before any request is
            // built.
            var gateInfo = AppList[appId];
            ReqResult req = new ReqResult();
            req.Data = postData;
            req.Method = posturl;
            // The timestamp and nonce are generated once and used both in the signature and in the
            // t and r query parameters, so they must not be regenerated between the two uses.
            req.Timestamp = CreateTimestamp();
            req.Nonce = CreateNoncestr();

            //获取access token
            if (!requestToken)
            {
                var token = NorvoliaAccessTokenManager.GetManager().GetAccessToken(appId);
                if(token == null || string.IsNullOrEmpty(token.Token))
                {
                    throw new Exception("无法获取token") ;
                }
                req.AppKey = token.Token;
            }

            // Signing happens after AppKey is set, because the token is part of the signed string.
            string signdata = GenerateSign(gateInfo.AppKey, req);

            WebHeaderCollection headers = new WebHeaderCollection();
            headers.Add("s", signdata);

            if(!requestToken)
            {
                headers.Add("AccessToken", req.AppKey);
            }
            
            var url = $"{HttpHelper.CombinePath(NorvoliaConfig.ServerAddress, posturl)}?t={req.Timestamp}&r={req.Nonce}";

            List<HttpPostData>  httpPostData = new List<HttpPostData>();
            string _debugPostData = "";
            foreach(var x in postData)
            {
                httpPostData.Add(new HttpPostData { Prop = x.Key, Value = x.Value.ToString() });
                if(_debugPostData != "")
                {
                    _debugPostData += "&";
                }
                // Body values are URL-encoded here, while the signature was computed over the raw
                // values.
                _debugPostData +=$"{x.Key}={HttpHelper.UrlEncode(x.Value.ToString(), Encoding.UTF8)}";
            }

            Logger.GetRoot().Info($"data：{url}\r\n{_debugPostData}");
            return HttpHelper.CreatePostHttpResponse(url, _debugPostData,timeout, "application/x-www-form-urlencoded", null, null, headers);
        }

    }

    /// <summary>
    /// Carries a reference to the cache dictionary itself, so handlers fill the cache by adding
    /// entries to AppList.
    /// </summary>
    public class AppListCacheUpdateEventArgs : EventArgs
    {
        public Dictionary<string, NorvoliaGateInfo> AppList { get; private set; }

        public AppListCacheUpdateEventArgs(Dictionary<string, NorvoliaGateInfo> appList)
        {
            this.AppList = appList;
        }
    }
}
