/*
 * Builds the command 0x24AA request, setting only Command and ReqRes and carrying no payload.
 */
using TordeNia.CardSystem.Server.Packages;

namespace ALROREN.AC.Services.Packages
{
    /// <summary>
    /// 删除特定用户梯控
    /// </summary>
    public class X24AAReqPackage : ReqPackage
    {
        public X24AAReqPackage()
        {
            this.Command = 0x24AA;
            this.ReqRes = 0x00;
        }
    }
}
