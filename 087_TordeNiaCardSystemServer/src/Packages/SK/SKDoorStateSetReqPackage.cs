/*
 * Request that sets a door's lock mode under command 32, group 5001.
 */
using System.Runtime.Serialization;

namespace TordeNia.CardSystem.Server.Packages.SK
{
    /// <summary>
    ///门状态设置
    /// </summary>
    public class SKDoorStateSetReqPackage : SKReqPackage
    {
        /// <summary>
        /// Only Group is preset; LockMode starts at 0, so a package sent without setting it asks
        /// for mode 0.
        /// </summary>
        public SKDoorStateSetReqPackage()
        {
            this.Command = 32;
            this.ReqRes = 0;
            this.CommandReply = 1;
            this.Group = 5001;
        }

        public override string GetPackageName()
        {
            return "门状态设置";
        }

        /// <summary>
        /// 5001组      
        /// </summary>
        [DataMember(Name = "group")]
        public int Group { get; set; }

        /// <summary>
        /// 门状态设置
        ///0：关闭
        ///1: 常开（多次扫描打开门到常开状态）
        ///2: 常闭
        /// </summary>
        [DataMember(Name = "lockMode")]
        public int LockMode { get; set; }
    }
}
