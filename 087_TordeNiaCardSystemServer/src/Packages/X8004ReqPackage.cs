/*
 * Request with command 32772 and an empty payload that queries the lamp options X8003ReqPackage
 * sets.
 */
namespace TordeNia.CardSystem.Server.Packages
{
    /// <summary>
    /// 查询光控红外灯参数协议
    /// </summary>
    public class X8004ReqPackage : ReqPackage
    {
        public X8004ReqPackage()
        {
            this.Command = 32772;
            this.ReqRes = 0;
            this.Data = new byte[0];
        }
    }
}
