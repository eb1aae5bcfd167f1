/*
 * Builds the command 32 setting that turns the device heartbeat on, with heart 1. The device's
 * answer is parsed by UnPack as a generic SKSingleResPackage.
 */
using System.Runtime.Serialization;

namespace TordeNia.CardSystem.Server.Packages.SK
{
    /// <summary>
    /// 启用心跳
    /// </summary>
    public class SKEnableHeartReqPackage : SKReqPackage
    {
        public SKEnableHeartReqPackage()
            : base()
        {
            this.Command = 32;
            this.ReqRes = 0;
            this.CommandReply = 1;

            // Group 6003 tells the device which setting the heart field belongs to; the
            // network-time and heart-interval settings use 6002.
            this.Group = 6003;
            this.Heart = 1;
        }

        public override string GetPackageName()
        {
            return "启用心跳";
        }

        /// <summary>
        /// group
        /// </summary>
        [DataMember(Name = "group")]
        public int Group { get; set; }

        /// <summary>
        /// 启用心跳
        /// </summary>
        [DataMember(Name = "heart")]
        public int Heart { get; set; }
    }
}
