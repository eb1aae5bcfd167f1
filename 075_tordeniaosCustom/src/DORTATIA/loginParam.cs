using System.Xml.Serialization;

namespace tordenia.os.Custom.DORTATIA
{
    /// <summary>
    /// 登录参数
    /// </summary>
    [XmlRoot("loginParam")]
    public class loginParam
    {
        /// <summary>
        /// cms访问ip
        /// </summary>
        public string cmsUrl { get; set ; }
        /// <summary>
        /// 用户名
        /// </summary>
        public string userName { get; set; }
        /// <summary>
        /// 密码
        /// </summary>
        public string passwd { get; set; }
    }
}
