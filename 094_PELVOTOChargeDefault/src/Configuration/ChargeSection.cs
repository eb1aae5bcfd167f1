using System.Configuration;

namespace PELVOTO.Charge.Default.Configuration
{
    /// <summary>
    /// 计费系统设定读取
    /// </summary>
    public class ChargeSection : ConfigurationSection
    {
        /// <summary>
        /// 初始化 ChargeSection 类的新实例。
        /// </summary>
        public ChargeSection()
        { }
    }
}
