/*
 * Builds the remote door-open command sent to a device: cmd 1 with a reply requested, a reason
 * byte in status and a message for the device to display. SKServerAuthResPackage derives from it
 * to reuse these fields.
 */
using System.Runtime.Serialization;

namespace TordeNia.CardSystem.Server.Packages.SK
{
    /// <summary>
    /// 远程开门
    /// </summary>
    public class SKDoorOpenReqPackage : SKReqPackage
    {
        public SKDoorOpenReqPackage()
            : base()
        {
            Command = 0x01;
            ReqRes = 0;
            this.CommandReply = 1;
            // Default greeting for the device display; callers can overwrite it before sending.
            this.DisplayMsg = " 请 进 ";
        }

        public override string GetPackageName()
        {
            return "远程开门";
        }

        /// <summary>
        /// 开门原因 0: 合理进入 1: 强制开门
        /// </summary>
        [DataMember(Name = "status")]
        public override byte Status { get; set; }

        /// <summary>
        /// 欢迎或提示信息，如“ 欢  迎 ”
        /// </summary>
        [DataMember(Name = "display_msg")]
        public string DisplayMsg { get; set; }
    }
}
