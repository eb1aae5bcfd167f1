/*
 * Builds a 10-byte holiday request: number and type in bytes 0 and 1, start month, day and time in
 * bytes 2 to 5, and end month, day and time in bytes 6 to 9. Times are stored in two bytes as
 * minutes since midnight. Each setter touches only its own bytes.
 */
using System;

namespace TordeNia.CardSystem.Server.Packages
{
    /// <summary>
    /// 发送假日参数
    /// </summary>
    public class X2246ReqPackage : ReqPackage
    {
        public X2246ReqPackage()
        {
            Command = 0x2246;
            ReqRes = 0;
            Data = new byte[10];
        }

        /// <summary>
        /// 节假日编号
        /// </summary>
        public byte No
        {
            set
            {
                Data[0] = value;
            }
        }

        /// <summary>
        /// 节假日类型 0节假 1工作日
        /// </summary>
        public byte LevelNo
        {
            set
            {
                Data[1] = value;
            }
        }

        /// <summary>
        /// 开始月
        /// </summary>
        public byte StMonth
        {
            set
            {
                // Months and days are raw bytes; nothing checks that they form a real date.
                Data[2] = value;
            }
        }

        /// <summary>
        /// 开始日
        /// </summary>
        public byte StDay
        {
            set
            {
                Data[3] = value;
            }
        }

        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime StTime
        {
            set
            {
                int hour = value.Hour;
                int minute = value.Minute;
                // Seconds and the date part are dropped: 08:30:45 gives 8*60+30 = 510. The largest
                // possible value, 23:59, gives 1439, which fits in a ushort.
                int time = hour * 60 + minute;
                var bt = UShortToTwoByte((ushort)time);
                Data[4] = bt[0];
                Data[5] = bt[1];
            }
        }

        /// <summary>
        /// 结束月
        /// </summary>
        public byte EndMonth
        {
            set
            {
                Data[6] = value;
            }
        }

        /// <summary>
        /// 结束日
        /// </summary>
        public byte EndDay
        {
            set
            {
                Data[7] = value;
            }
        }

        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime EndTime
        {
            set
            {
                int hour = value.Hour;
                int minute = value.Minute;
                int time = hour * 60 + minute;
                // Same minute conversion as StTime, written to bytes 8 and 9.
                var bt = UShortToTwoByte((ushort)time);
                Data[8] = bt[0];
                Data[9] = bt[1];
            }
        }

    }
}
