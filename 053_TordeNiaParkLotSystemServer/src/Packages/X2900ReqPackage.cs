/*
 * Builds the 51-byte request body for command 10496 (0x2900), sent from address 0xFEFE to 0x0001.
 * Callers fill it through write-only setters and helper methods, each writing fixed bytes of Data:
 * settings in bytes 0 to 2, floor and orientation in byte 3, the count in byte 4, coordinates in
 * bytes 5 to 7, sectors in byte 8, and up to 10 name bytes starting at byte 9.
 */
using TordeNia.CardSystem.Server.Packages;

namespace TordeNia.ParkLotSystem.Server.Packages
{
    public class X2900ReqPackage : CardSystem.Server.Packages.ReqPackage
    {
        public X2900ReqPackage()
        {
            Data = new byte[51];
            Command = 10496;
            ReqRes = 0;
            SrcAddr = 0xFEFE;
            DestAddr = 0x0001;

        }
        /// <summary>
        /// 扇区数量(1-15)
        /// </summary>
        public byte SectorNum{set { Data[0] = value; }}

        /// <summary>
        /// 扇区权限
        /// 0x01-管理一代卡2扇区权限。
        ///0x02-管理一代卡中专用扇区权限。
        ///0x03-管理现场扇区数据操作相关权限。
        ///0x04-管理门禁卡操作相关权限。
        ///0x05-道闸数据操作相关权限
        /// </summary>
        public byte WritePurview { set { Data[1] = (value); } }

        /// <summary>
        /// 卡类型数据
        /// 0x01-ID卡（M1卡）；
        ///0x02-IC卡（CPU卡）；
        ///0x03-身份证；
        ///0x04-临时卡；
        ///0x05-身份证加密；
        ///0x06-elvs(兼容身份证加密)；
        ///0x07-IDES加密；
        ///0XFE:任意卡
        /// </summary>
        public byte CardType { set { Data[2] = (value); } }

        /// <summary>
        /// 序列号4-7bit：朝向数据(0-3)；0bit-3bit层数数据
        /// </summary>
        /// <param name="Orientation">朝向数据0-3</param>
        /// <param name="FloorNo">层数数据</param>
        public void SetOrientationAndFloorNo(int Orientation, int FloorNo)
        {
            // The floor is shifted into the high nibble and the orientation is kept in the low
            // one, so Orientation 2 and FloorNo 3 give 0x32. A floor above 15 loses its upper bits
            // in the byte cast, and an orientation above 15 carries into the floor bits.
            int floorBits = FloorNo << 4;
            int add = floorBits + Orientation;
            Data[3] = (byte)add;
        }
        /// <summary>
        /// 区域车位数
        /// </summary>
        public byte Num { set { Data[4] = value; } }

        /// <summary>
        /// 车位坐标X、Y
        /// </summary>
        public void XY(int x, int y)
        {
            // x takes the upper 12 bits and y the lower 12 bits of a 24-bit value, which is
            // written big-endian into Data[5..7]. For example, x 3 and y 5 give 0x003005, written
            // as the bytes 0x00, 0x30 and 0x05. A y above 4095 spills into the x bits.
            x = x << 12;
            int add = x + y;
            Data[5] = (byte)(add >> 16);
            // The paired shifts leave bits 8 to 15 of the sum, and the byte cast drops everything
            // else.
            Data[6] = (byte)(((add << 16) >> 16) >> 8);
            Data[7] = (byte)((add << 24) >> 24);
        }
        /// <summary>
        /// 设置子区和停车区
        /// </summary>
        /// <param name="ParkSectorNum">停车区(0-15)</param>
        /// <param name="LSectorNum">子区(0-15)</param>
        public void SetAllSectorNum(int ParkSectorNum, int LSectorNum)
        {
            // The sub-area goes in the high nibble and the parking sector in the low one, so
            // ParkSectorNum 5 and LSectorNum 2 give 0x25.
            int subAreaBits = LSectorNum << 4;
            int add = subAreaBits + ParkSectorNum;
            Data[8] = (byte)add;
        }
        /// <summary>
        /// 显示名称文本
        /// </summary>
        public string AreaName
        {
            set
            {
                // Encoding.Default depends on the runtime and system settings, so the byte count
                // can vary between machines. A name longer than 10 bytes is cut, possibly in the
                // middle of a multi-byte character.
                byte[] bName = System.Text.Encoding.Default.GetBytes(value);
                int nCnt = bName.Length;
                if (nCnt > 10)
                {
                    nCnt = 10;
                }
                // Only the name's own bytes are written, so bytes left from an earlier, longer
                // name stay in Data.
                for (int n = 0; n < nCnt; n++)
                {
                    Data[n + 9] = System.Convert.ToByte(bName[n]);
                }
            }
        }
    }
}
