/*
 * Builds the command 0x2490 request; the constructor sets only Command and ReqRes and assigns no
 * payload.
 */
using TordeNia.CardSystem.Server.Packages;

namespace ALROREN.AC.Services.Packages
{
    /// <summary>
    /// 查询楼层性质/梯控权限组ID数量
    /// </summary>
    public class X2490ReqPackage : ReqPackage
    {
        public X2490ReqPackage()
        {
            this.Command = 0x2490;
            this.ReqRes = 0x00;
        }
    }
}
