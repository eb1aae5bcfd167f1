/*
 * Decodes a reply that holds a section count at byte 0, followed by seven 4-byte begin and end
 * pairs starting at byte 1. Section i's begin is at 1 + 4*i and its end at 3 + 4*i. Every time
 * goes through GetTime, the same minute-to-DateTime conversion that X32CCResPackage uses.
 */
using System;
using TordeNia.CardSystem.Server.Packages;

namespace NORLALIX.Packages
{
    public class X32D1ResPackage : ResPackage
    {
        public X32D1ResPackage() : base()
        {
        }

        /// <summary>
        /// 时间段数
        /// </summary>
        public byte SectNum
        {
            // All seven pairs are decoded whatever this count says, so unused slots still return
            // whatever their bytes hold.
            get { return this.Data[0]; }
        }


        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime Section0Begin
        {
            get { return GetTime(1); }
        }

        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime Section0End
        {
            get { return GetTime(3); }
        }

        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime Section1Begin
        {
            get { return GetTime(5); }
        }

        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime Section1End
        {
            get { return GetTime(7); }
        }

        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime Section2Begin
        {
            get { return GetTime(9); }
        }

        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime Section2End
        {
            get { return GetTime(11); }
        }

        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime Section3Begin
        {
            get { return GetTime(13); }
        }

        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime Section3End
        {
            get { return GetTime(15); }
        }

        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime Section4Begin
        {
            get { return GetTime(17); }
        }

        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime Section4End
        {
            get { return GetTime(19); }
        }

        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime Section5Begin
        {
            // For section 5, 1 + 4*5 = 21 gives the begin, and the end follows at 23.
            get { return GetTime(21); }
        }

        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime Section5End
        {
            get { return GetTime(23); }
        }

        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime Section6Begin
        {
            get { return GetTime(25); }
        }

        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime Section6End
        {
            get { return GetTime(27); }
        }

        /// <summary>
        /// Adds the 16-bit minute count from TwoByteToUShort to midnight of 1 January 1970. For
        /// example, 0 gives 00:00 and 720 gives 12:00 on that day, and counts of 1440 or more fall
        /// on later days.
        /// </summary>
        protected DateTime GetTime(int index)
        {
            DateTime time = new DateTime(1970, 1, 1);

            byte[] temp = new byte[2];
            // The payload needs at least 29 bytes, up to Section6End at bytes 27-28, or Array.Copy
            // throws.
            Array.Copy(this.Data, index, temp, 0, temp.Length);
            int time_minus = TwoByteToUShort(temp);
            return time.AddMinutes(time_minus);
        }
    }
}
