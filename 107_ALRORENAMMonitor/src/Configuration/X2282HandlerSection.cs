/*
 * Configuration section that exposes a handlers collection of HandlerElement entries, each with a
 * key, an enabled flag and args, through the generic CommonElementCollection.
 */
using System.Configuration;
using TordeNia.Common.Configuration;

namespace ALROREN.AM.Monitor.Configuration
{
    /// <summary>
    /// 锁驱动板信息上传的门禁处理
    /// </summary>
    public class X2282HandlerSection : ConfigurationSection
    {
        [ConfigurationProperty("handlers", IsRequired = true)]
        [ConfigurationCollection(typeof(HandlerElement))]
        public CommonElementCollection<HandlerElement> Handlers
        {
            get { return (CommonElementCollection<HandlerElement>)this["handlers"]; }
            set { this["handlers"] = value; }
        }
    }
}
