/*
 * Base for messages received from devices. IsRequest is false, and DeviceSN is a plain device_sn
 * field without the Topic update that SKReqPackage performs.
 */
using System.Runtime.Serialization;

namespace TordeNia.CardSystem.Server.Packages.SK
{
    /// <summary>
    /// 硕科应答基类
    /// </summary>
    public class SKResPackage : SKPackage
    {
        public override bool IsRequest
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// 序列号
        /// </summary>
        [DataMember(Name = "device_sn")]
        public virtual string DeviceSN { get; set; }
    }
}
