/*
 * Sends command 0x5004 as a request with an empty body; nothing else is set.
 */
namespace TordeNia.CardSystem.Server.Packages
{
    /// <summary>
    /// 0x5004功规读卡器
    /// </summary>
    public class X5004ReqPackage : ReqPackage
    {
        public X5004ReqPackage() 
        {
            Command = 0x5004;
            ReqRes = 0;
            Data = new byte[0];
        }
    }
}
