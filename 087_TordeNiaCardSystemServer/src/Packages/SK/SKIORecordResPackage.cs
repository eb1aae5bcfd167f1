/*
 * Server acknowledgement of an offline record, sent as cmd 0x51 with ReqRes 1 and CommandReply 0.
 * Status 0 confirms the record and 1 asks the device to resend it.
 */
using System.Runtime.Serialization;

namespace TordeNia.CardSystem.Server.Packages.SK
{
    /// <summary>
    /// 硕科脱机验证记录请求回应
    /// </summary>
    public class SKIORecordResPackage : SKReqPackage
    {
        public SKIORecordResPackage()
            : base()
        {
            this.Command = 0x51;
            this.ReqRes = 1;
            this.CommandReply = 0;
        }

        public override string GetPackageName()
        {
            return "设备主动提交脱机验证记录";
        }

        /// <summary>
        /// 0:成功 1:重发
        /// </summary>
        [DataMember(Name = "status")]
        public override byte Status { get; set; }
    }
}
