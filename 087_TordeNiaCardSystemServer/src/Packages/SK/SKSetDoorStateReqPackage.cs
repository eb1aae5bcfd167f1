/*
 * Builds the command 32 setting with group 5001 for the door lock mode. UnPack parses the device's
 * answer as SKSingleResPackage.
 */
using System.Runtime.Serialization;

namespace TordeNia.CardSystem.Server.Packages.SK
{
    /// <summary>
    /// 设置门状态
    /// </summary>
    public class SKSetDoorStateReqPackage : SKReqPackage
    {
        public SKSetDoorStateReqPackage()
            : base()
        {
            this.Command = 32;
            this.ReqRes = 0;
            this.CommandReply = 1;

            // LockMode is not set here, so it stays 0 unless the caller assigns it.
            this.Group = 5001;
        }

        public override string GetPackageName()
        {
            return "设置门状态";
        }

        /// <summary>
        /// group
        /// </summary>
        [DataMember(Name = "group")]
        public int Group { get; set; }

        /// <summary>
        /// 开关门闭锁
        /// </summary>
        [DataMember(Name = "lockMode")]
        public int LockMode { get; set; }
    }
}
