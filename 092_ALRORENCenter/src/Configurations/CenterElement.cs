/*
 * Maps the attributes of one configuration element onto typed properties through the
 * ConfigurationElement indexer: three are required, and three optional ones fall back to their
 * declared defaults when the attribute is omitted.
 */
using System.Configuration;

namespace ALROREN.Center.Configurations
{
    /// <summary>
    /// 中心服务器配置
    /// </summary>
    public class CenterElement : ConfigurationElement
    {
        /// <summary>
        /// ip地址
        /// </summary>
        [ConfigurationProperty("ip", IsRequired = true)]
        public string Ip
        {
            get { return (string)this["ip"]; }
            set { this["ip"] = value; }
        }
        /// <summary>
        /// 端口
        /// </summary>
        [ConfigurationProperty("port", IsRequired = true)]
        public int Port
        {
            // The property is typed int, so the configuration system converts the attribute text
            // to a number while loading; a non-numeric port fails there rather than at this cast.
            get { return (int)this["port"]; }
            set { this["port"] = value; }
        }
        /// <summary>
        /// 私钥
        /// </summary>
        [ConfigurationProperty("privateKey", IsRequired = true)]
        public string PrivateKey
        {
            get { return (string)this["privateKey"]; }
            set { this["privateKey"] = value; }
        }
        /// <summary>
        /// 是否记录心跳消息日志
        /// </summary>
        [ConfigurationProperty("logHeartbeat", IsRequired = false, DefaultValue=false)]
        public bool LogHeartbeat
        {
            // Returns false unless the element sets the attribute, through the DefaultValue
            // declared on the property.
            get { return (bool)this["logHeartbeat"]; }
            set { this["logHeartbeat"] = value; }
        }
        /// <summary>
        /// 后台文件目录
        /// </summary>
        [ConfigurationProperty("imgPath", IsRequired = false, DefaultValue = "")]
        public string ImgPath
        {
            get { return (string)this["imgPath"]; }
            set { this["imgPath"] = value; }
        }

        /// <summary>
        /// 当前唯一区分商户标志
        /// </summary>
        [ConfigurationProperty("branchField", IsRequired = false, DefaultValue = "BranchNo")]
        public string BranchField
        {
            // Returns "BranchNo" when the attribute is not present in the element.
            get { return (string)this["branchField"]; }
            set { this["branchField"] = value; }
        }

    }
}
