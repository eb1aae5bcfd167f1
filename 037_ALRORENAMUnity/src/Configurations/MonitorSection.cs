/*
 * Maps a configuration section that holds two required collections: state maps keyed by their
 * state number and notices keyed by their key. It also holds millisecond timings with defaults
 * (one minute to connect, 30 seconds between state queries, three minutes before a forced opening)
 * and a forced-opening switch. Each property reads and writes the section's property bag under its
 * attribute name.
 */
#region 引入命名空间
using TordeNia.Common.Configuration;
using System.Configuration;
#endregion
namespace ALROREN.AM.Unity.Configurations
{
    public class MonitorSection : ConfigurationSection
    {
        /// <summary>
        /// Required, so the configuration system reports an error when the section has no maps
        /// element.
        /// </summary>
        [ConfigurationProperty("maps",IsRequired =true)]
        [ConfigurationCollection(typeof(StateMapElement))]
        public CommonElementCollection<StateMapElement> Maps
        {
            get
            {
                return (CommonElementCollection<StateMapElement>)this["maps"];
            }
            set
            {
                this["maps"] = value;
            }
        }
          [ConfigurationProperty("notices", IsRequired = true)]
        [ConfigurationCollection(typeof(NoticeElement))]
        public CommonElementCollection<NoticeElement> Notices
        {
            get
            {
                return (CommonElementCollection<NoticeElement>)this["notices"];
            }
            set
            {
                this["notices"] = value;
            }
        }

        /// <summary>
        /// 连接超时时间（毫秒）
        /// </summary>
        [ConfigurationProperty("connectTimeout", DefaultValue = 60000)]
        public int ConnectTimeout
        {
            get
            {
                // Unset, the attribute falls back to 60000 ms, one minute.
                return (int)this["connectTimeout"];
            }
            set
            {
                this["connectTimeout"] = value;
            }
        }

        /// <summary>
        /// 查询状态间隔(毫秒)
        /// </summary>
        [ConfigurationProperty("queryStateInterval", DefaultValue = 30000)]
        public int QueryStateInterval
        {
            get
            {
                // Unset, the attribute falls back to 30000 ms, 30 seconds.
                return (int)this["queryStateInterval"];
            }
            set
            {
                this["queryStateInterval"] = value;
            }
        }

        /// <summary>
        /// 是否启用强行启闸
        /// </summary>
        [ConfigurationProperty("breakDoorEnable", DefaultValue = true)]
        public bool BreakDoorEnable
        {
            get
            {
                // Enabled unless the attribute is set to false.
                return (bool)this["breakDoorEnable"];
            }
            set
            {
                this["breakDoorEnable"] = value;
            }
        }

        /// <summary>
        /// 开闸超时时间设置[开闸超时，执行强制开闸]
        /// </summary>
        [ConfigurationProperty("openTimeout", DefaultValue =180000)]
        public int OpenTimeout { get { return (int)this["openTimeout"]; }set { this["openTimeout"] = value; } }
    }
}
