/*
 * Builds the command 0x24A5 request, setting only Command and ReqRes with no payload bytes.
 */
using TordeNia.CardSystem.Server.Packages;

namespace ALROREN.AC.Services.Packages
{
    /// <summary>
    /// 清除入侵报警
    /// </summary>
    public class X24A5ReqPackage : ReqPackage
    {
        public X24A5ReqPackage()
        {
            this.Command = 0x24A5;
            this.ReqRes = 0x00;
        }
    }
}
