/*
 * Builds a 32-byte time-section request: door in byte 0, section group in byte 1, then six 5-byte
 * slots from byte 2. Each slot holds two bytes for the begin, two for the end and one state byte.
 * GroupID is a plain field; nothing here writes it into Data.
 */
using System;

namespace TordeNia.CardSystem.Server.Packages
{
    /// <summary>
    /// 发送时段参数
    /// </summary>
    public class X2244ReqPackage : ReqPackage
    {
        /// <summary>
        /// 组别ID
        /// </summary>
        public int GroupID = -1;

        public X2244ReqPackage()
        {
            Command = 0x2244;
            ReqRes = 0;
            Data = new byte[32];
        }

        /// <summary>
        /// 通道号
        /// </summary>
        public byte DoorNo
        {
            get
            {
                return Data[0];
            }
            set
            {
                Data[0] = value;
            }
        }

        /// <summary>
        /// 时段组
        /// </summary>
        public byte WeekNo
        {
            get
            {
                return Data[1];
            }
            set
            {
                Data[1] = value;
            }
        }

        /// <summary>
        /// 设置时段开始时间
        /// </summary>
        /// <param name="sectIndex"></param>
        /// <param name="begindate"></param>
        /// <param name="enddate"></param>
        /// <param name="state"></param>
        public void SetSectionBegin(int sectIndex, DateTime begindate, DateTime enddate, int state)
        {
            if (sectIndex > 6 || sectIndex < 0)
            {
                throw new ArgumentOutOfRangeException("时间段索引范围(0-6)");
            }
            // After the range check the index is lowered by one, so sectIndex 1 fills bytes 2 to 6
            // and sectIndex 6 fills bytes 27 to 31, the last slot.
            sectIndex--;
            // Full DateTime values are compared, date included. When begin is not earlier than
            // end, the slot is left unchanged and no error is raised.
            if (begindate < enddate)
            {
                var bt = UShortToTwoByte(ParseMinute(begindate));
                Data[2 + sectIndex * 5] = bt[0];
                Data[2 + sectIndex * 5 + 1] = bt[1];

                var bt1 = UShortToTwoByte(ParseMinute(enddate));
                Data[2 + sectIndex * 5 + 2] = bt1[0];
                Data[2 + sectIndex * 5 + 3] = bt1[1];
                // The state is cast to a byte, which keeps only its low eight bits.
                Data[2 + sectIndex * 5 + 4] = (byte)state;
            }
        }
    }
}
