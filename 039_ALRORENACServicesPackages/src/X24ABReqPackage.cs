/*
 * Builds the command 0x24AB request; its constructor sets only Command and ReqRes, with no Data
 * bytes.
 */
using TordeNia.CardSystem.Server.Packages;

namespace ALROREN.AC.Services.Packages
{
    /// <summary>
    ///  设置梯控接口功能配置
    /// </summary>
    public class X24ABReqPackage : ReqPackage
    {
        public X24ABReqPackage()
        {
            this.Command = 0x24AB;
            this.ReqRes = 0x00;
        }
    }
}
