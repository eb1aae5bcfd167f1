/*
 * Sends command 0x3131 as a request with an empty body; no reply decoding is defined here.
 */
namespace TordeNia.CardSystem.Server.Packages
{
    /// <summary>
    /// 查询使用某个优惠的车辆
    /// </summary>
    public class X3131ReqPackage : ReqPackage
    {
        public X3131ReqPackage()
        {
            Command = 0x3131;
            ReqRes = 0;
            Data = new byte[0];
        }
    }
}
