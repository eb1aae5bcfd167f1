/*
 * Builds cmd 5, which sets the device clock from the Datetime text. UnPack parses the device's
 * answer into SKSetTimeResPackage.
 */
using System.Runtime.Serialization;

namespace TordeNia.CardSystem.Server.Packages.SK
{
    /// <summary>
    /// 配置时间
    /// </summary>
    public class SKSetTimeReqPackage : SKReqPackage
    {
        public SKSetTimeReqPackage()
            : base()
        {
            this.Command = 0x05;
            this.ReqRes = 0;
            // Datetime starts as null and is not formatted here; the text the caller gives is sent
            // as it is.
            this.CommandReply = 1;
        }

        public override string GetPackageName()
        {
            return "配置设备时间";
        }

        /// <summary>
        /// date_time 日期时间格式为： “2015-09-08 14:00:00”
        /// </summary>
        [DataMember(Name = "date_time")]
        public string Datetime { get; set; }
    }
}
