/*
 * Builds a 27-byte daily time-section request: group in byte 0, day in byte 1, section count in
 * byte 2, then six 4-byte slots from byte 3. Each slot is a two-byte begin followed by a two-byte
 * end. The group, day and count setters throw ArgumentOutOfRangeException for values above 15, 7
 * and 6.
 */
using System;

namespace TordeNia.CardSystem.Server.Packages
{
    /// <summary>
    /// 发送时段参数
    /// </summary>
    public class X2301ReqPackage : ReqPackage
    {
        public X2301ReqPackage()
        {
            Command = 0x2301;
            ReqRes = 0;
            Data = new byte[27];
        }

        /// <summary>
        /// 组号 0-15
        /// </summary>
        public byte Group
        {
            get
            {
                return Data[0];
            }
            set
            {
                // A byte cannot be negative, so only the upper bound is tested; the same holds for
                // Day and SectNum.
                if (value > 15)
                {
                    throw new ArgumentOutOfRangeException("组号范围(0-15)");
                }

                Data[0] = value;
            }
        }

        /// <summary>
        /// 设置某一天的时段
        /// </summary>
        public byte Day
        {
            get
            {
                return Data[1];
            }
            set
            {
                if (value > 7)
                {
                    throw new ArgumentOutOfRangeException("星期几范围(0-7)");
                }
                Data[1] = value;
            }
        }

        /// <summary>
        /// 时段个数 0-6
        /// </summary>
        public byte SectNum
        {
            set
            {
                if (value > 6)
                {
                    throw new ArgumentOutOfRangeException("时间段范围(0-6)");
                }

                Data[2] = value;
            }
        }

        /// <summary>
        /// 设置时段开始时间
        /// </summary>
        public void SetSectionBegin(int sectIndex, DateTime value)
        {
            if (sectIndex > 5 || sectIndex < 0)
            {
                throw new ArgumentOutOfRangeException("时间段索引范围(0-5)");
            }

            // Slot i starts at byte 3 + 4i, so sectIndex 2 writes its begin to bytes 11 and 12.
            var bt = UShortToTwoByte(ParseMinute(value));
            Data[3 + sectIndex * 4] = bt[0];
            Data[3 + sectIndex * 4 + 1] = bt[1];
        }

        /// <summary>
        /// 设置时段结束时间
        /// </summary>
        public void SetSectionEnd(int sectIndex, DateTime value)
        {
            if (sectIndex > 6 || sectIndex < 0)
            {
                throw new ArgumentOutOfRangeException("时间段索引范围(0-6)");
            }

            // The end sits two bytes after the slot's begin, so sectIndex 0 writes bytes 5 and 6.
            var bt = UShortToTwoByte(ParseMinute(value));
            Data[3 + sectIndex * 4 + 2] = bt[0];
            Data[3 + sectIndex * 4 + 3] = bt[1];
        }
    }
}
