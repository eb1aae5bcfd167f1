using System.Security.Cryptography;

namespace tordenia.os.Custom.Zallelin
{
    public class ZallelinAppInfo
    {
        private string _AppName;
        /// <summary>
        /// 应用名称
        /// </summary>
        public string AppName { get { return _AppName; } set { _AppName = value; } }
        /// <summary>
        /// The app name is copied from ZallelinConfig when the object is built, so later config
        /// changes do not reach existing instances.
        /// </summary>
        public ZallelinAppInfo()
        {
            AppName = ZallelinConfig.AppName;
        }
    }
}
