/*
 * Holds a key and secret pair as plain read-write properties, with no validation, trimming or
 * checks on either value.
 */
namespace tordenia.Util
{
    /// <summary>
    /// 使用第3方AppKey和AppSecret做身份校验的调用需要继承此类
    /// </summary>
    public class AppUserBase
    {
        #region 属性
        /// <summary>
        /// 第3方申请的Appkey
        /// </summary>
        private string _appKey;
        public string AppKey
        {
            get { return _appKey; }
            set { _appKey = value; }
        }

        /// <summary>
        /// 第3方申请的AppSecret
        /// </summary>
        private string _appSecret;
        public string AppSecret
        {
            get { return _appSecret; }
            set { _appSecret = value; }
        }

        #endregion

        #region 方法
        /// <summary>
        /// Leaves both values null until they are assigned.
        /// </summary>
        public AppUserBase()
        { }
        /// <summary>
        /// Assigns through the properties, so null or empty values are stored exactly as given.
        /// </summary>
        public AppUserBase(string appKey, string appSecret)
        {
            this.AppKey = appKey;
            this.AppSecret = appSecret;
        }
        #endregion
    }
}
