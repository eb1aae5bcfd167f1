/*
 * Response to the ZS command ss_get_timing. The constructor sets Cmd to that code, and Body
 * carries the device time as a ZSTimePackageBody.
 */
using TordeNia.Common;
using System.Runtime.Serialization;

namespace TordeNia.CardSystem.Server.Packages.ZS
{
    public class ZSGetTimeResPackage : ZSResPackage
    {
        #region Constant

        public const string CMD_CODE = "ss_get_timing";

        #endregion

        public ZSGetTimeResPackage()
        {
            this.Cmd = CMD_CODE;
        }

        public override string GetPackageName()
        {
            return "获取时间";
        }

        [DataMember(Name = "body")]
        public ZSTimePackageBody Body { get; set; }
    }
}
