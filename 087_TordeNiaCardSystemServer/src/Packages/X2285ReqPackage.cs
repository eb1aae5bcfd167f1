/*
 * Builds a one-byte request whose only field is the channel number in byte 0, marked with
 * direction code 0x02 and command 0x2285.
 */
namespace TordeNia.CardSystem.Server.Packages
{
    /// <summary>
    /// 请求读取身份证
    /// </summary>
    public class X2285ReqPackage : ResPackage
    {
        public X2285ReqPackage()
        {
            Status = 0x00;
            ReqRes = 0x02;
            Command = 0x2285;
            Data = new byte[1];
        }

        public byte ChannelNo
        {
            set
            {
                Data[0] = value;
            }
        }
    }
}
