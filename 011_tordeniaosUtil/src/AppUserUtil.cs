/*
 * Keeps a process-wide cache of application users keyed by AppKey and checks key/secret pairs
 * against that cache or against the client's own configured pair. The server fills the cache
 * through SaveToCache or the ServerAppUser setter and prunes it with RemoveFromCache.
 * ValidateAppUserOnServer and GetCurrentAppUser then look up the caller by AppKey and compare
 * secrets exactly. GetCurrentAppUser reads the pair from incoming WCF message headers, so it and
 * ValidateCurrentAppID only work during a service call.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;

namespace tordenia.os.Util
{
    public class AppUserUtil
    {
        /// <summary>
        /// 服务端的应用用户ID
        /// </summary>
        public const Int32 SERVER_APP_ID = 0;

        /// <summary>
        /// 一通测试时，停车场编号
        /// </summary>
        public const Int32 PARK_ID_YTC = 1;

        #region public static Dictionary<string, AppUserInfo> ServerAppUser
        /// <summary>
        /// Shared by every caller in the process and null until SaveToCache runs or the setter
        /// assigns it; the readers below treat null and empty alike as having no users.
        /// </summary>
        static Dictionary<string, AppUserInfo> _serverAppUsers;

        public static Dictionary<string, AppUserInfo> ServerAppUser
        {
            get { return _serverAppUsers; }
            // Assigning replaces the whole cache; assigning null makes every lookup below fail.
            set { _serverAppUsers = value; }
        }
        #endregion

        /// <summary>
        /// 客户端使用的用户
        /// </summary>
        public static AppUserInfo ClientAppUser
        {
            get
            {
                // Builds a fresh object from configuration on every read, so changes made to a
                // returned instance are not kept, and a missing setting gives a null key or
                // secret.
                return new AppUserInfo(Config.Get("service.auth.appKey"),
                   Config.Get("service.auth.appSecret"));
            }
        }
        /// <summary>
        /// 用户连上来的时候，验证服务器上返回的用户
        /// </summary>
        public static Boolean ValidateAppUserOnClient(AppUserInfo serverUser)
        {
            
            // Rejects a missing server user or a blank key or secret before comparing, so two
            // blank pairs never count as a match.
            if(serverUser == null || 
                string.IsNullOrEmpty(serverUser.AppKey) ||
                string.IsNullOrEmpty(serverUser.AppSecret) ||
                ClientAppUser == null)
            {
                return false;
            }
        
            // Both key and secret must equal the configured pair exactly, using case-sensitive
            // ordinal comparison.
            if(serverUser.AppKey == ClientAppUser.AppKey && 
                serverUser.AppSecret == ClientAppUser.AppSecret)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 在服务端验证用户是否合法
        /// </summary>
        /// <param name="clientUser"></param>
        /// <param name="checkServerAppId"></param>
        /// <returns></returns>
        public static Boolean ValidateAppUserOnServer(AppUserInfo clientUser, Boolean checkServerAppId)
        {
            // ContainsKey is checked before the indexer below, so an unknown key returns false
            // instead of throwing KeyNotFoundException.
            if(clientUser == null ||
                string.IsNullOrEmpty(clientUser.AppKey) ||
                string.IsNullOrEmpty(clientUser.AppSecret) ||
                ServerAppUser == null ||
                ServerAppUser.Count == 0 ||
                !ServerAppUser.ContainsKey(clientUser.AppKey)
                )
            {
                return false;
            }

            AppUserInfo userInfo = ServerAppUser[clientUser.AppKey];
            // When checkServerAppId is set, the cached entry must also be the server's own user.
            // An entry with AppID 5 fails here even if its secret matches, while AppID 0 goes on
            // to the secret check.
            if (checkServerAppId)
            {
                if (userInfo == null || userInfo.AppID != SERVER_APP_ID)
                {
                    return false;
                }
            }


                
            // A null value can be stored under a valid key, so userInfo is null-checked before its
            // secret is compared.
            if(userInfo != null && clientUser.AppSecret == userInfo.AppSecret)
            {
                return true;
            }
            else
            {
                return false;
            }

        }
        /// <summary>
        /// 验证是否是当前的客户用户
        /// </summary>
        public static Boolean ValidateCurrentAppID(Int32 appId)
        {
            // Returns false both when the request headers match no cached user and when the
            // matched user has a different AppID.
            AppUserInfo user = GetCurrentAppUser();
            if (user == null)
                return false;

            return user.AppID == appId;
        }

        /// <summary>
        /// 用户连上来的时候，获取当前上下文的用户信息
        /// </summary>
        /// <returns></returns>
        public static AppUserInfo GetCurrentAppUser()
        {
            // Must run inside a WCF operation, because OperationContext.Current is null elsewhere.
            // The credentials come from message headers named tordenia.appKey and
            // tordenia.appSecret in the "header" namespace.
            int keyIndex = OperationContext.Current.IncomingMessageHeaders.FindHeader(
                "header", "tordenia.appKey");
            // FindHeader gives a negative index when the header is absent; that case becomes null
            // and is rejected below instead of being passed to GetHeader.
            string appKey = keyIndex < 0 ? null :
                OperationContext.Current.IncomingMessageHeaders.GetHeader<string>(keyIndex);

            int secretIndex = OperationContext.Current.IncomingMessageHeaders.FindHeader(
                "header", "tordenia.appSecret");
            string appSecret = secretIndex < 0 ? null :
                OperationContext.Current.IncomingMessageHeaders.GetHeader<string>(secretIndex);

            // Any missing credential, empty cache or unknown key yields null, so callers need only
            // one null check.
            if (string.IsNullOrEmpty(appKey) || string.IsNullOrEmpty(appSecret) || ServerAppUser == null ||
                ServerAppUser.Count == 0 || !ServerAppUser.ContainsKey(appKey))
            {
                return null;
            }
            else
            {

                AppUserInfo user = ServerAppUser[appKey];

                // A known key is not enough: a matching key with a wrong secret also yields null.
                if (user != null && appSecret == user.AppSecret)
                {
                    return user;
                }
                else
                {
                    return null;
                }
            }
        }

        public static void SaveToCache(AppUserInfo appUser)
        {
            // Creates the cache on the first save, which is what lets the server-side lookups
            // above start succeeding.
            if (ServerAppUser == null)
            {
                ServerAppUser = new Dictionary<string, AppUserInfo>();
            }
            // Saving a key that is already present overwrites it, so only the latest user for that
            // key is kept. appUser and its AppKey must be non-null, because the member access and
            // the Dictionary key both throw otherwise.
            if (ServerAppUser.ContainsKey(appUser.AppKey))
            {
                ServerAppUser[appUser.AppKey] = appUser;
            }
            else
            {
                ServerAppUser.Add(appUser.AppKey, appUser);
            }
        }

        public static void RemoveFromCache(string appKey)
        {
            // Does nothing when there is no cache or no key; removing a key that is not present is
            // also a no-op.
            if (ServerAppUser == null || string.IsNullOrEmpty(appKey))
            {
                return;
            }
            ServerAppUser.Remove(appKey);
        }
    }
}
