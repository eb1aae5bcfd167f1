/*
 * Response to ss_set_timing, the same command code that the set-time request uses, and it carries
 * no body.
 */
using TordeNia.Common;

namespace TordeNia.CardSystem.Server.Packages.ZS
{
    public class ZSSetTimeResPackage : ZSResPackage
    {
        #region Constant

        public const string CMD_CODE = "ss_set_timing";

        #endregion

        public ZSSetTimeResPackage()
        {
            this.Cmd = CMD_CODE;
        }

        public override string GetPackageName()
        {
            return "设置时间";
        }
    }
}
