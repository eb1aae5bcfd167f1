/*
 * Builds request 0x3211, which carries one weekday's schedule for a group in a 31-byte payload.
 * The group is at byte 0, the weekday at byte 1 and the section count at byte 2, followed by seven
 * 4-byte slots from byte 3. Each slot holds a 2-byte begin and a 2-byte end, written from a
 * DateTime through the inherited ParseMinute and UShortToTwoByte. The setters check ranges and
 * throw ArgumentOutOfRangeException before writing anything.
 */
using System;
using TordeNia.CardSystem.Server.Packages;

namespace NORLALIX.Packages
{
    public class X3211ReqPackage : ReqPackage
    {
        public X3211ReqPackage()
            : base()
        {
            this.Command = 0x3211;
            this.ReqRes = 0x00;
            this.Data = new byte[31];
        }

        /// <summary>
        /// 组号(0-15)
        /// </summary>
        public byte Group
        {
            get { return this.Data[0]; }
            set
            {
                if (value > 15)
                    throw new ArgumentOutOfRangeException("组号范围(0-15)");
                this.Data[0] = value;
            }
        }

        /// <summary>
        /// 星期几 (0-7)
        /// </summary>
        public byte WeekNo
        {
            get { return this.Data[1]; }
            set
            {
                if (value > 7)
                    throw new ArgumentOutOfRangeException("星期几范围(0-7)");
                this.Data[1] = value;
            }
        }

        /// <summary>
        /// 本日允许进出的时间段数 (0-6)
        /// </summary>
        public byte SectNum
        {
            // Write-only; no property reads the count back.
            set
            {
                if (value > 6)
                    throw new ArgumentOutOfRangeException("时间段范围(0-6)");
                this.Data[2] = value;
            }
        }

        /// <summary>
        /// 设置时间段开始时间
        /// </summary>
        /// <param name="sectIndex"></param>
        /// <param name="value"></param>
        public void SetSectionBegin(int sectIndex, DateTime value)
        {
            if (sectIndex > 6 || sectIndex < 0)
                throw new ArgumentOutOfRangeException("时间段索引范围(0-6)");
            // Slot i begins at byte 3 + 4*i. For sectIndex 2 the begin goes to bytes 11 and 12,
            // and for index 6 the end reaches byte 30, the last byte of the payload.
            byte[] time = this.UShortToTwoByte(this.ParseMinute(value));
            this.Data[3 + sectIndex * 4] = time[0];
            this.Data[3 + sectIndex * 4 + 1] = time[1];
        }

        /// <summary>
        /// 设置时间段结束时间
        /// </summary>
        /// <param name="sectIndex"></param>
        /// <param name="value"></param>
        public void SetSectionEnd(int sectIndex, DateTime value)
        {
            if (sectIndex > 6 || sectIndex < 0)
                throw new ArgumentOutOfRangeException("时间段索引范围(0-6)");
            byte[] time = UShortToTwoByte(ParseMinute(value));
            // The end bytes sit at offsets 2 and 3 of the slot, right after its begin.
            this.Data[3 + sectIndex * 4 + 2] = time[0];
            this.Data[3 + sectIndex * 4 + 3] = time[1];
        }
    }
}
