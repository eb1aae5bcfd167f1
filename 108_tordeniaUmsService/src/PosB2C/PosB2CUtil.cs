/*
 * Shared helpers for the POS B2C channel: an app list cache that is filled on demand through an
 * event, and settings read from Config on every access. It also generates nonces, timestamps and
 * SHA signatures, and sends a JSON POST that first fetches an access token for the app and puts it
 * in the Authorization header.
 */
using System;
using System.Collections.Generic;
using tordenia.Util;
using System.Net;

namespace tordenia.UmsService.PosB2C
{
    public class PosB2CUtil
    {
        /// <summary>
        /// App users by key; AppList returns this same instance and passes it to handlers, so
        /// changes made through either reference are shared.
        /// </summary>
        private static Dictionary<string, AppUserBase> _appList = new Dictionary<string, AppUserBase>();
        private static readonly object _appListLock = new object();

        public static event EventHandler<AppListCacheUpdateEventArgs> AppListCacheUpdated;

        public static Dictionary<string, AppUserBase> AppList
        {
            get
            {
                // Because the lock is held, concurrent readers of an empty cache wait while a
                // single handler call fills it.
                lock (_appListLock)
                {
                    // The local copy keeps the null check and the call on the same delegate.
                    EventHandler<AppListCacheUpdateEventArgs> handler = AppListCacheUpdated;
                    if (_appList.Count == 0 && handler != null)
                    {
                        // Handlers fill the dictionary in place; if one adds nothing, the event
                        // fires again on the next read.
                        handler(null, new AppListCacheUpdateEventArgs(_appList));
                    }
                    return _appList;
                }
            }
            set
            {
                // Null clears the existing dictionary in place, so references held elsewhere see
                // it emptied; any other value replaces the reference.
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

        public static string AppID
        {
            get
            {
                return Config.Get("ums.posb2c.AppID");
            }
        }

        public static string AppKey
        {
            get
            {
                return Config.Get("ums.posb2c.AppKey");
            }
        }

        public static string MerchantCode
        {
            get
            {
                return Config.Get("ums.posb2c.MerchantCode");
            }
        }
        public static string TerminalCode
        {
            get
            {
                return Config.Get("ums.posb2c.TerminalCode");
            }
        }

        /// <summary>
        /// Config holds seconds and the result is milliseconds. A missing or unparsable value falls
        /// back to 300, giving 300000; a value of 60 gives 60000.
        /// </summary>
        public static int PayTimeOut
        {
            get
            {
                int timeOut = 300;
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("ums.posb2c.pay.timeout")))
                    {
                        timeOut = int.Parse(Config.Get("ums.posb2c.pay.timeout"));
                    }
                }
                catch (Exception)
                { }

                return timeOut * 1000;
            }
        }

        /// <summary>
        /// Defaults to 5 when the setting is empty or not an integer.
        /// </summary>
        public static int ReversePaymentRryCount
        {
            get
            {
                int result = 5;
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("ums.posb2c.reversepayment.trycount")))
                    {
                        result = int.Parse(Config.Get("ums.posb2c.reversepayment.trycount"));
                    }
                }
                catch (Exception)
                { }

                return result;
            }
        }

        /// <summary>
        /// 创建32位随机数字母组合
        /// </summary>
        /// <returns></returns>
        public static string CreateNoncestr()
        {
            // A GUID without its dashes is 32 hex characters.
            string Str = Guid.NewGuid().ToString().Replace("-", "");
            return Str;
        }

        /// <summary>
        /// 生成时间戳
        /// </summary>
        /// <returns></returns>
        public static string CreateTimestamp()
        {
            // Uses local time, written as 14 digits.
            DateTime now = DateTime.Now;
            return now.ToString("yyyyMMddHHmmss");
        }

        public static string GenerateSign(string timestamp, string nonce)
        {
            return GenerateSign(AppID, AppKey, timestamp, nonce);
        }

        /// <summary>
        /// The hash input is appId, timestamp, nonce and appKey joined in that order with no
        /// separator.
        /// </summary>
        public static string GenerateSign(string appId, string appKey, string timestamp, string nonce)
        {
            return SecurityUtil.GetSha1(appId + timestamp + nonce + appKey);
        }

        public static string GenerateSign256(string appId, string appKey, string timestamp, string nonce)
        {
            return SecurityUtil.GetSha2(appId + timestamp + nonce + appKey);
        }

        /// <summary>
        /// Throws before any request is sent when no token comes back for appId or when its ErrCode
        /// is not "0000". The timeout, default 10000, goes to HttpHelper unchanged.
        /// </summary>
        public static HttpWebResponse CreatePostHttpResponse(string appId, string posturl, string postData, int timeout = 10000)
        {
            PosB2CAccessToken accessToken = PosB2CAccessTokenManager.GetManager().GetAccessToken(appId);
            if (accessToken == null)
            {
                throw new Exception("无法获取token");
            }
            if (accessToken.ErrCode != "0000")
            {
                throw new Exception("无法获取token：" + accessToken.ErrMsg);
            }

            WebHeaderCollection headers = new WebHeaderCollection();
            headers.Add("Authorization", string.Format("OPEN-ACCESS-TOKEN AccessToken=\"{0}\"", accessToken.Token));

            return HttpHelper.CreatePostHttpResponse4Json(posturl, postData, timeout, null, null, headers);
        }
    }

    public class AppListCacheUpdateEventArgs : EventArgs
    {
        private Dictionary<string, AppUserBase> _appList;

        public Dictionary<string, AppUserBase> AppList
        {
            get
            {
                return _appList;
            }
            private set
            {
                _appList = value;
            }
        }

        public AppListCacheUpdateEventArgs(Dictionary<string, AppUserBase> appList)
        {
            this.AppList = appList;
        }
    }
}
