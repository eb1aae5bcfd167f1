/*
 * Builds a 51-byte request with command 0x2900, source 0xFEFE and destination 0x0001, starting all
 * zero. The setters write sector count, write permission and card type into bytes 0–2.
 */
using TordeNia.CardSystem.Server.Packages;

namespace TordeNia.ParkLotSystem.Server.Packages
{
    public class X2900ParkReqPackage : ReqPackage
    {
        public X2900ParkReqPackage()
        {
            Data = new byte[51];
            for (int i = 0; i < 51; i++)
            {
                Data[i] = (byte)0;
            }
            Command = (ushort)0x2900;
            ReqRes = 0;
            SrcAddr = (ushort)0xFEFE;
            DestAddr = (ushort)0x0001;

        }

        /// <summary>
        /// 扇区数
        /// </summary>
        public byte SectorNum
        {
            set
            {
                Data[0] = value;
            }
        }

        /// <summary>
        /// 写权限
        /// </summary>
        public byte WritePurview
        {
            set
            {
                Data[1] = value;
            }
        }

        /// <summary>
        /// 卡类型
        /// </summary>
        public byte CardType
        {
            set
            {
                Data[2] = value;
            }
        }


        /// <summary>
        /// Fills bytes 3–8 with 0xFF and sets byte 9 to 0x32; call it after construction when those
        /// bytes are needed, because the setters never touch them.
        /// </summary>
        public void Init()
        {
            Data[3] = (byte)0xFF;
            Data[4] = (byte)0xFF;
            Data[5] = (byte)0xFF;
            Data[6] = (byte)0xFF;
            Data[7] = (byte)0xFF;
            Data[8] = (byte)0xFF;
            Data[9] = (byte)0x32;
        }
    }
}
