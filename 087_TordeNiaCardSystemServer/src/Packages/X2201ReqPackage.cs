/*
 * Builds a one-byte request for relay state, with the door number in byte 0; the byte is 0 if
 * never set.
 */
namespace TordeNia.CardSystem.Server.Packages
{
    /// <summary>
    /// 请求继电器状态
    /// </summary>
    public class X2201ReqPackage : ReqPackage
    {
        public X2201ReqPackage()
        {
            ReqRes = 0;
            Command = 0x2201;
            Data = new byte[1];
        }

        /// <summary>
        /// 值0为固定参数
        /// </summary>
        public byte DoorNo
        {
            set
            {
                Data[0] = value;
            }
        }

    }
}
