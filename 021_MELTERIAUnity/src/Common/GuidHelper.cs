using System;

namespace MELTERIA.Unity.Common
{
    /// <summary>
    /// Guid辅助类
    /// </summary>
    public class GuidHelper
    {
        /// <summary>
        /// 新建包含“-”连接符的Guid
        /// </summary>
        /// <returns></returns>
        public static string New()
        {
            return System.Guid.NewGuid().ToString();
        }

        /// <summary>
        /// 新建移除了“-”连接符的Guid
        /// </summary>
        /// <returns></returns>
        public static string NewNoLine()
        {
            // Gives 32 hex digits with no separators.
            return System.Guid.NewGuid().ToString().Replace("-", "");
        }
    }
}
