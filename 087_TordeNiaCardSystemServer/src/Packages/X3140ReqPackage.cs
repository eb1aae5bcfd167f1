/*
 * Sends an empty command 0x3140 request; the reply's record count is read from its first four
 * bytes via FourByteToUInt, and a shorter Data throws on indexing.
 */
namespace TordeNia.CardSystem.Server.Packages
{
    /// <summary>
    /// 优惠记录条数
    /// </summary>
    public class X3140ReqPackage : ReqPackage
    {
        public X3140ReqPackage()
        {
            Command = 0x3140;
            ReqRes = 0;
            Data = new byte[0];
        }
    }
    /// <summary>
    /// 优惠记录条数
    /// </summary>
    public class X3140ResPackage : ResPackage
    {
        /// <summary>
        /// 优惠记录条数
        /// </summary>
        public uint Num
        {
            get
            {
                return FourByteToUInt(new byte[] { Data[0], Data[1],Data[2],Data[3]});
            } 
        }
    }
}
