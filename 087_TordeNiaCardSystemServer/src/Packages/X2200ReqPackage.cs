/*
 * Builds a two-byte relay request: byte 0 selects the door and byte 1 the output mode, both stored
 * exactly as given.
 */
namespace TordeNia.CardSystem.Server.Packages
{
    /// <summary>
    /// 设置继电器，开闸、开锁
    /// </summary>
    public class X2200ReqPackage : ReqPackage
    {
        public X2200ReqPackage()
        {
            ReqRes = 0;
            Command = 0x2200;
            Data = new byte[2];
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

        /// <summary>
        /// 值为：01 点动输出 00 常开输出
        /// </summary>
        public byte DoorState
        {
            set
            {
                // There is no value check, so any byte is sent.
                Data[1] = value;
            }
        }
    }
}
