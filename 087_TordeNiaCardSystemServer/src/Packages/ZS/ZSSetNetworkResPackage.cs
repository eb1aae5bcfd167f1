/*
 * Response to the ZS command ss_set_rj45_net, which only sets Cmd to that code and carries no
 * body.
 */
using TordeNia.Common;

namespace TordeNia.CardSystem.Server.Packages.ZS
{
    public class ZSSetNetworkResPackage : ZSResPackage
    {
        #region Constant

        public const string CMD_CODE = "ss_set_rj45_net";

        #endregion

        public ZSSetNetworkResPackage()
        {
            this.Cmd = CMD_CODE;
        }

        public override string GetPackageName()
        {
            return "设置网络";
        }

    }
}
