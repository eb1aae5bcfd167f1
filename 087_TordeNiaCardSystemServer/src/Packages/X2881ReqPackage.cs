/*
 * Builds the one-byte body of command 0x2881 as a request with fixed source and destination
 * addresses; ReadCardType is its only field and fills byte 0.
 */
namespace TordeNia.CardSystem.Server.Packages
{
    /// <summary>
    /// 超级终端寻卡，实际上是通过地感下的读卡器寻卡
    /// </summary>
    public class X2881ReqPackage : ReqPackage
    {
        public X2881ReqPackage()
        {
            Data = new byte[1];
            Command = 0x2881;
            ReqRes = 0;//请求
            SrcAddr = 0xFEFE;
            DestAddr = 1;//初始是1
        }

        public byte ReadCardType
        {
            set
            {
                Data[0] = value;
            }
        }
    }
}
