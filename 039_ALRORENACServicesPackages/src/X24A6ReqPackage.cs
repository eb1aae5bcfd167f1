/*
 * Builds the command 0x24A6 request; only Command and ReqRes are set, and no Data.
 */
using TordeNia.CardSystem.Server.Packages;

namespace ALROREN.AC.Services.Packages
{
    /// <summary>
    ///  远程初始化控制器
    /// </summary>
    public class X24A6ReqPackage : ReqPackage
    {
        public X24A6ReqPackage()
        {
            this.Command = 0x24A6;
            this.ReqRes = 0x00;
        }
    }
}
