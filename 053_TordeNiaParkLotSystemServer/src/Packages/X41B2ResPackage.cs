using System;
using TordeNia.CardSystem.Server.Packages;

namespace TordeNia.ParkLotSystem.Server.Packages
{
    /// <summary>
    /// 主动上传包
    /// </summary>
    public class X41B2ResPackage : ResPackage
    {
        public X41B2ResPackage() : base() { }
        /// <summary> 扇区编号 1&mdash;255 </summary>
        public int SectorNum
        {
            // Each property reads a fixed byte offset of Data, so Data must hold at least 19
            // bytes.
            get { return Data[0]; }
        }
        /// <summary> 车道方向 0&mdash;11 </summary>
        public int Orientation
        {
            get { return Data[1]; }
        }
        /// <summary> 车位号<br/>
        /// 车位编号* </summary>
        public int FloorNo
        {
            get { return Data[2]; }
        }
        /// <summary> 车位 X&amp;Y 坐标 </summary>
        public void XY(ref int x, ref int y)
        {
            // Three bytes form a 24-bit value: the upper 12 bits give X and the lower 12 give Y.
            // For example 0x123456 gives x = 0x123 and y = 0x456.
            var v = (Data[3] << 16) + (Data[4] << 8) + Data[5];
            x = (v >> 12);
            y = v & 0xFFF;
        }
        /// <summary> 停车场编码 </summary>
        public int ParkCode { get { return (Data[6] << 8) + Data[7]; } }
        /// <summary> 停车场内扇区编号<br/>
        /// 扇区编号* </summary>
        public int ParkSectorNum
        {
            get { return Data[8]; }
        }

        /// <summary> 区域名称 10 长度 /区域编号 </summary>
        public string AreaName
        {
            get
            {
                var d = new byte[10];
                // Bytes 9 to 18 are decoded with the system default code page; padding bytes stay
                // in the returned string.
                Array.Copy(Data, 9, d, 0, 10);
                return System.Text.Encoding.Default.GetString(d);
            }
        }
    }
}
