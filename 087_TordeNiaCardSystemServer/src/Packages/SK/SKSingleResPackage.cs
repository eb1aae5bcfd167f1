/*
 * Generic device answer carrying only a status byte. UnPack uses it directly for cmd 32, and the
 * door-open, heartbeat, reboot and set-time answers derive from it.
 */
using System.Runtime.Serialization;

namespace TordeNia.CardSystem.Server.Packages.SK
{
    /// <summary>
    /// 单项命令设置
    /// </summary>
    public class SKSingleResPackage : SKResPackage
    {
        public override string GetPackageName()
        {
            return "单项命令设置";
        }

        /// <summary>
        /// 0:成功，非0:失败
        /// </summary>
        [DataMember(Name = "status")]
        public override byte Status { get; set; }
    }
}
