/*
 * Holds fixed session keys; FSLog reads the operator stored under RoleSessionName to put an
 * operator name on each log line.
 */
namespace TordeNia.CardSystem.Role.WebUI.Log
{
    /// <summary>
    /// 配置信息
    /// </summary>
    public class RoleConfig
    {
        /// <summary>
        /// 角色系统Session名称
        /// </summary>
        public static string RoleSessionName
        {
            get
            {
                return "TordeNia.RoleSystemSeession";
            }
        }

        /// <summary>
        /// 单点系统Session名称
        /// </summary>
        public static string SsoSessionName
        {
            get
            {
                return "TordeNia.SsoSeession";
            }
        }
    }
}
