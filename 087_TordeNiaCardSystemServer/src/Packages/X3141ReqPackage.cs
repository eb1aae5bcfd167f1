/*
 * Sends command 0x3141 as a request with an empty body and no fields.
 */
namespace TordeNia.CardSystem.Server.Packages
{
    /// <summary>
    /// 查询退款记录
    /// </summary>
    public class X3141ReqPackage : ReqPackage
    {
        public X3141ReqPackage()
        {
            Command = 0x3141;
            ReqRes = 0;
            Data = new byte[0];
        }
    }
}
