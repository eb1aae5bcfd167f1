/*
 * Builds request 0x4102 with a 19-byte body for a guidance LED point: sector count, orientation,
 * floor, packed X/Y, park code, park count and a 10-byte area name in bytes 9 to 18. Every field
 * is write-only and writes into the buffer the constructor zeroes.
 */
using TordeNia.CardSystem.Server.Packages;
using System;
using System.Text;

namespace TordeNia.ParkLotSystem.Server.Packages
{
    /// <summary>
    /// 写入平面引导式LED点
    /// </summary>
    public class X4102ReqPackage : ReqPackage
    {
        /// <summary>
        /// 写入平面引导式LEDP功能：此协议可以向引导式 LED 点控制器中添加引导式LED 点，由
        ///于不需要连接控制器，所以可以先在生产厂商设置好引导显示内
        ///容后再向现场下发。还可以后期修改平面坐标，更新区域名字
        ///等功能。
        /// </summary>
        public X4102ReqPackage()
        {
            Data = new byte[19];
            for (int i = 0; i < 19; i++)
            {
                Data[i] = 0;   // 初始化，避免刷屏现象（主要是避免保留字段出现乱码）
            }
            Command = 0x4102;
            ReqRes = 0x00;
        }

        /// <summary>
        /// 探测区域个数
        /// </summary>
        public byte SectorNum
        {
            set { Data[0] = value; }
        }

        /// <summary>
        /// 引导式LED 方向
        /// </summary>
        public byte Orientation
        {
            set { Data[1] = value; }
        }

        /// <summary>
        /// 楼层号
        /// </summary>
        public byte FloorNo
        {
            set { Data[2] = value; }
        }

        /// <summary>
        /// 设置X、Y坐标
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        public void XY(int x, int y)
        {
            // Packs x into the top 12 and y into the low 12 of 24 bits, high byte first: x 1, y 2
            // gives 0x001002, so bytes 3 to 5 are 0x00, 0x10, 0x02. Both must be 0 to 4095 for the
            // fields to stay apart.
            x <<= 12;
            int v = x + y;
            Data[3] = (byte)(v >> 16);
            Data[4] = (byte)(v << 16 >> 16 >> 8);
            Data[5] = (byte)(v << 24 >> 24);
        }

        /// <summary>
        /// 引导式LED所属的停车位编号或组号
        /// </summary>
        public int ParkCode
        {
            set
            {
                // Keeps the low 16 bits, high byte first: 0x0102 gives 0x01 then 0x02.
                Data[6] = (byte)(value >> 8);
                Data[7] = (byte)(value << 24 >> 24);
            }
        }

        /// <summary>
        /// 停车位个数
        /// </summary>
        public byte ParkSectorNum
        {
            set { Data[8] = value; }
        }

        /// <summary>
        /// 区域名字
        /// </summary>
        public string AreaName
        {
            set
            {
                // Appending spaces first makes the encoded name at least 10 bytes, so short names
                // end in spaces and longer ones are cut to their first 10 bytes.
                value += "                              ";
                byte[] value1 = Encoding.Default.GetBytes(value);
                int length = value1.Length;
                if (length > 10)
                    length = 10;

                for (int i = 0; i < length; i++)
                {
                    Data[i + 9] = Convert.ToByte(value1[i]);
                }
            }
        }
    }
}
