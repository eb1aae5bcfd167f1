/*
 * Binds five required string attributes of one configuration element to properties. Each property
 * reads and writes the base ConfigurationElement indexer under the key named in its
 * ConfigurationProperty attribute. Because every property is IsRequired, the configuration system
 * rejects the element on load when any of these attributes is absent.
 */
using System.Configuration;

namespace ALROREN.Center.Configurations
{
    /// <summary>
    /// 支付宝信息
    /// </summary>
    public class AlipayElement : ConfigurationElement
    {
        /// <summary>
        /// PARTNER
        /// </summary>
        [ConfigurationProperty("partner", IsRequired = true)]
        public string Partner
        {
            // The indexer key must match the attribute name exactly; a mismatch makes the lookup
            // fail instead of returning the configured value.
            get { return (string)this["partner"]; }
            set { this["partner"] = value; }
        }
        /// <summary>
        /// 商户私钥
        /// </summary>
        [ConfigurationProperty("privateKeyFile", IsRequired = true)]
        public string PrivateKeyFile
        {
            get { return (string)this["privateKeyFile"]; }
            set { this["privateKeyFile"] = value; }
        }
        /// <summary>
        /// 支付宝公钥
        /// </summary>
        [ConfigurationProperty("alipayPubKeyFile", IsRequired = true)]
        public string AlipayPubKeyFile
        {
            get { return (string)this["alipayPubKeyFile"]; }
            set { this["alipayPubKeyFile"] = value; }
        }
        /// <summary>
        /// 异步通知地址
        /// </summary>
        [ConfigurationProperty("notifyUrl", IsRequired = true)]
        public string NotifyUrl
        {
            // Held as plain text; nothing here checks that it forms a valid URL.
            get { return (string)this["notifyUrl"]; }
            set { this["notifyUrl"] = value; }
        }
        /// <summary>
        /// 回跳地址
        /// </summary>
        [ConfigurationProperty("returnUrl", IsRequired = true)]
        public string ReturnUrl
        {
            get { return (string)this["returnUrl"]; }
            set { this["returnUrl"] = value; }
        }
    }
}
