/*
 * Response to the ZS command ss_get_rj45_net. The constructor stamps Cmd with that code, and Body
 * carries the reported network settings as a ZSNetworkPackageBody.
 */
using TordeNia.Common;
using System.Runtime.Serialization;

namespace TordeNia.CardSystem.Server.Packages.ZS
{
    public class ZSGetNetworkResPackage : ZSResPackage
    {
        #region Constant

        public const string CMD_CODE = "ss_get_rj45_net";

        #endregion

        public ZSGetNetworkResPackage()
        {
            this.Cmd = CMD_CODE;
        }

        public override string GetPackageName()
        {
            return "获取网络";
        }

        [DataMember(Name = "body")]
        public ZSNetworkPackageBody Body { get; set; }
    }
}
