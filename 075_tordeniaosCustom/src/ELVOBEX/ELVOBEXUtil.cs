/*
 * Helpers for an HTTP API that authenticates with per-app tokens: a shared app registry, an
 * MD5-based login signature, GET and POST wrappers that attach the access token as the
 * Authorization header, and a mapping from plate color text to a numeric code. The request
 * wrappers ask the token manager for a token on every call and throw before any network request
 * when none is available.
 */
using tordenia.os.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Runtime.Serialization;
using System.Text;

namespace tordenia.os.Custom.ELVOBEX
{
    [DataContract]
    public class ELVOBEXUtil
    {
        /// <summary>
        /// Static, so it is shared by every caller in the process; entries are keyed by AppID.
        /// </summary>
        private static Dictionary<string, ELVOBEXAppInfo> _appList = new Dictionary<string, ELVOBEXAppInfo>();
        /// <summary>
        /// When the dictionary is empty, the getter seeds one default ELVOBEXAppInfo keyed by its
        /// AppID, so reads never return an empty dictionary. Setting null clears it instead of
        /// replacing it, and the next read seeds it again.
        /// </summary>
        public static Dictionary<string, ELVOBEXAppInfo> AppList
        {
            get
            {
                if (_appList.Count == 0)
                {
                    var app = new ELVOBEXAppInfo();
                    _appList.Add(app.AppID, app);
                }
                return _appList;
            }
            set
            {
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
        /// <summary>
        /// encode=BASE64(app_id);
        /// token=MD5(app_secret);
        /// sign=MD5(encode + access_code + token);
        /// </summary>
        /// <param name="appUser"></param>
        /// <param name="accessCode">加签接口获取到的Code码</param>
        /// <returns></returns>
        public static string GenerateLoginSignature(ELVOBEXAppInfo appUser, string accessCode)
        {
            string Encode = Convert.ToBase64String(Encoding.UTF8.GetBytes(appUser.AppID));
            string token = SecurityUtil.Md5Hash(appUser.AppSecret);
            return SecurityUtil.Md5Hash(string.Format("{0}{1}{2}", Encode, accessCode, token));
        }

        public static HttpWebResponse CreateGetHttpResponse(string appId, string posturl, int timeout = 10000)
        {
            // A null result or an empty token aborts with an exception instead of sending the
            // request without a token.
            var accessToken = ELVOBEXAccessTokenManager.GetManager().GetAccessToken(appId);
            if (accessToken == null || string.IsNullOrEmpty(accessToken.Token))
            {
                throw new Exception("无法获取token");
            }

            WebHeaderCollection headers = new WebHeaderCollection();
            // The raw token is the whole Authorization value, with no scheme prefix.
            headers.Add("Authorization", accessToken.Token);
            return HttpHelper.CreateGetHttpResponse(posturl, timeout, null, null, headers);
        }

        public static HttpWebResponse CreatePostHttpResponse(string appId, string posturl, string postData, int timeout = 10000)
        {
            // Same token rule as the GET wrapper; the body goes out through the JSON post helper
            // with the given timeout, 10000 by default.
            var accessToken = ELVOBEXAccessTokenManager.GetManager().GetAccessToken(appId);
            if (accessToken == null || string.IsNullOrEmpty(accessToken.Token))
            {
                throw new Exception("无法获取token");
            }

            WebHeaderCollection headers = new WebHeaderCollection();
            headers.Add("Authorization", accessToken.Token);
            return HttpHelper.CreatePostHttpResponseJson(posturl, postData, timeout, null, null, headers);
        }

        /// <summary>
        /// Substrings are tested in a fixed order and the first match wins, so text holding several
        /// color characters maps by the earliest branch; for example a value with the yellow
        /// character and no blue one yields 1. Null, blank or unrecognized text returns 0, the same
        /// code as blue.
        /// </summary>
        public static int GetPlateColorCode(string color)
        {
            if (string.IsNullOrWhiteSpace(color))
            {
                return 0;
            }
            if (color.Contains("蓝"))
            {
                return 0;
            }
            else if (color.Contains("黄"))
            {
                return 1;
            }
            else if (color.Contains("白"))
            {
                return 2;
            }
            else if (color.Contains("黑"))
            {
                return 3;
            }
            else if (color.Contains("绿"))
            {
                return 4;
            }
            else
            {
                return 0;
            }
        }
    }
}
