/*
 * Sends an empty command 0x3120 request; the reply's first four bytes give the record count
 * through FourByteToUInt, so its Data must hold at least four bytes.
 */
namespace TordeNia.CardSystem.Server.Packages
{
    //3120优惠流水
    //包体：空
    public class X3120ReqPackage : ReqPackage
    {
        public X3120ReqPackage()
        {
            Command = 0x3120;
            ReqRes = 0;
            Data = new byte[0];
        }
    }
    public class X3120ResPackage : ResPackage
    {

        public X3120ResPackage()
        {
            
        }
        /// <summary>
        /// 流水总数
        /// </summary>
        public uint Num
        {
            get
            {
                return FourByteToUInt(new byte[] { Data[0],Data[1],Data[2],Data[3]});
            }
        }
    }
}
