/*
 * Configuration section holding the required "types" collection of TypeElement entries, which
 * AcssSourceFactory filters by module name.
 */
namespace MELTERIA.Monitor.Configuration
{
    using System.Configuration;

    /// <summary>
    /// 导出设备类型
    /// </summary>
    public class ExportSection : ConfigurationSection
    {
        /// <summary>
        /// 获取或设置类型数组
        /// </summary>
        [ConfigurationProperty("types", IsRequired = true)]
        [ConfigurationCollection(typeof(TypeElement))]
        public CommonElementCollection<TypeElement> Types
        {
            get { return (CommonElementCollection<TypeElement>)this["types"]; }
            set { this["types"] = value; }
        }
    }
}
