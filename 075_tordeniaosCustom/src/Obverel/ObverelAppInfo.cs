using System.ServiceModel;
using System.ServiceModel.Dispatcher;


namespace tordenia.os.Custom.Obverel
{
    /// <summary>
    /// APP信息
    /// </summary>
    public class ObverelAppInfo
    {
        /// <summary>
        /// AppID
        /// </summary>
        public string AppID { get; set; }

        /// <summary>
        /// 密钥
        /// </summary>
        public string AppSecret { get; set; }

        /// <summary>
        /// 本地密码
        /// </summary>
        public string LocalPassword { get; set; }

        /// <summary>
        /// 本地私钥证书
        /// </summary>
        public string LocalPrivateKey { get; set; }

        /// <summary>
        /// 本地公钥证书
        /// </summary>
        public string LocalPublicKey { get; set; }

        /// <summary>
        /// 公钥
        /// </summary>
        public string PublicKey { get; set; }

        /// <summary>
        /// 公钥密码
        /// </summary>
        public string PublicPassword { get; set; }

        /// <summary>
        /// Every instance copies all credentials from ObverelConfig when constructed, so later config
        /// changes reach only new instances.
        /// </summary>
        public ObverelAppInfo()
        {
            AppID = ObverelConfig.AppID;
            AppSecret = ObverelConfig.AppSecret;
            LocalPassword = ObverelConfig.LocalPassword;
            LocalPrivateKey = ObverelConfig.LocalPrivateKey;
            LocalPublicKey = ObverelConfig.LocalPublicKey;
            PublicKey = ObverelConfig.PublicKey;
            PublicPassword = ObverelConfig.PublicPassword;
        }
    }
}
