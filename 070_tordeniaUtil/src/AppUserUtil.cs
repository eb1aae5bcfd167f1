/*
 * Holds the app credentials used on both sides of a call and checks incoming key and secret pairs
 * against them. The client-side pair is rebuilt from app settings on every read. The server side
 * keeps a process-wide dictionary keyed by AppKey, which must be assigned before any server
 * validation can succeed. Secrets are compared by a loop that visits every character of the
 * shorter string instead of stopping at the first difference.
 */
using System.Collections.Generic;

namespace tordenia.Util
{
    public class AppUserUtil
    {
        public const int PARK_ID_YTC = 1;

        public static AppUserBase ClientAppUser
        {
            get
            {
                return new AppUserBase(Config.Get("service.auth.appKey"), Config.Get("service.auth.appSecret"));
            }
        }

        private static Dictionary<string, AppUserBase> _serverAppUser;
        /// <summary>
        /// Until this is assigned a non-empty dictionary, ValidateAppUserOnServer returns false for
        /// every caller.
        /// </summary>
        public static Dictionary<string, AppUserBase> ServerAppUser
        {
            get { return _serverAppUser; }
            set { _serverAppUser = value; }
        }

        /// <summary>
        /// 验证来自serverUser的请求是否合法(用在Client发送请求时),与AppKey无关，该方法用于验证ClientAppUser
        /// </summary>
        /// <param name="serverUser"></param>
        /// <returns></returns>
        public static bool ValidateAppUserOnClient(AppUserBase serverUser)
        {
            if (serverUser == null || string.IsNullOrEmpty(serverUser.AppKey) || string.IsNullOrEmpty(serverUser.AppSecret) || ClientAppUser == null)
            {
                return false;
            }

            return serverUser.AppKey == ClientAppUser.AppKey && FixedTimeEquals(serverUser.AppSecret, ClientAppUser.AppSecret);
        }

        private static bool FixedTimeEquals(string a, string b)
        {
            if (a == null || b == null)
            {
                return a == b;
            }

            // The length difference seeds the result, so strings of different lengths never
            // compare equal even when one is a prefix of the other; for example, "ab" against
            // "abc" gives diff 1 from the lengths alone.
            int diff = a.Length ^ b.Length;
            for (int i = 0; i < a.Length && i < b.Length; i++)
            {
                diff |= a[i] ^ b[i];
            }
            return diff == 0;
        }


        /// <summary>
        /// 验证来自clientUser的请求是否合法(用在服务器收到请求的合法性验证)
        /// </summary>
        /// <param name="clientUser"></param>
        /// <returns></returns>
        public static bool ValidateAppUserOnServer(AppUserBase clientUser)
        {
            if (clientUser == null || string.IsNullOrEmpty(clientUser.AppKey) || string.IsNullOrEmpty(clientUser.AppSecret) || ServerAppUser == null || ServerAppUser.Count == 0)
            {
                return false;
            }

            AppUserBase pUser;
            ServerAppUser.TryGetValue(clientUser.AppKey, out pUser);
            return pUser != null && FixedTimeEquals(clientUser.AppSecret, pUser.AppSecret);
        }
    }
}
