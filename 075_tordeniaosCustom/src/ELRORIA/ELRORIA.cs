using System.Xml.Xsl;
using System.Xml.Serialization;
using tordenia.os.Util;

namespace tordenia.os.Custom.ELRORIA
{
    /// <summary>
    /// 政府平台对接的XML数据的根节点
    /// </summary>
    [XmlRoot("root")]
    public class BaseRoot
    {
        /// <summary>
        /// 状态码
        /// </summary>
        public string code { get; set; }

        /// <summary>
        /// 返回信息
        /// </summary>
        public string message { get; set; }
    }

    /// <summary>
    /// 政府平台对接的XML数据的根节点(系统初始化)
    /// </summary>
    [XmlRoot("root")]
    public class InitSystemRoot : BaseRoot
    {
        /// <summary>
        /// 本次登录会话的标识
        /// </summary>
        public string sessionId { get; set; }
    }
}
