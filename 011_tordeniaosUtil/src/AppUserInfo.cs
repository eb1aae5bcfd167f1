using System;

namespace tordenia.os.Util
{
    /// <summary>
    /// app用户信息
    /// </summary>
    public class AppUserInfo
    {
        /// <summary>
        /// AppID
        /// </summary>
        private Int32 _appID;

        /// <summary>
        /// AppKey
        /// </summary>
        private String _appKey;

        /// <summary>
        /// AppSecret
        /// </summary>
        private String _appSecret;
        
        /// <summary>
        /// AppID
        /// </summary>
        public Int32 AppID
        {
            // Plain storage; no value is checked, so zero, empty and null are all accepted.
            get { return _appID; }
            set { _appID = value; }
        }

        /// <summary>
        /// AppKey
        /// </summary>
        public String AppKey
        {
            get { return _appKey; }
            set { _appKey = value; }
        }

        /// <summary>
        /// AppSecret
        /// </summary>
        public String AppSecret
        {
            get { return _appSecret; }
            set { _appSecret = value; }
        }
        
        /// <summary>
        /// 构造函数
        /// </summary>
        public AppUserInfo()
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="appKey"></param>
        /// <param name="appSecret"></param>
        public AppUserInfo(string appKey, string appSecret)
        {
            // AppID is not set by this constructor and stays 0.
            this.AppKey = appKey;
            this.AppSecret = appSecret;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="appID"></param>
        /// <param name="appKey"></param>
        /// <param name="appSecret"></param>
        public AppUserInfo(int appID, string appKey, string appSecret)
        {
            // Values are stored as given, without trimming or validation.
            this.AppID = appID;
            this.AppKey = appKey;
            this.AppSecret = appSecret;
        }
    }
}
