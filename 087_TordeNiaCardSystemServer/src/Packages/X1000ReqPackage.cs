/*
 * Request with no payload that sets command 0x1000 and ReqRes to zero when constructed.
 */
namespace TordeNia.CardSystem.Server.Packages
{
    /// <summary>
    /// 响应主控器广播
    /// </summary>
    public class X1000ReqPackage : ReqPackage
    {
        public X1000ReqPackage()
        {
            Command = 0x1000;
            ReqRes = 0;
        }
    }
}
