/*
 * Decodes a reply that describes eight time sections, each a 7-byte group starting at byte 7*i. A
 * group holds a 2-byte begin, a 2-byte end, a state byte and a busy byte, and its seventh byte is
 * not read by any property. Begin and end go through GetTime, which turns a 16-bit minute count
 * into a DateTime on 1 January 1970. The payload needs at least 55 bytes before Section7Busy can
 * be read.
 */
using System;
using TordeNia.CardSystem.Server.Packages;

namespace NORLALIX.Packages
{
    public class X32CCResPackage : ResPackage
    {
        public X32CCResPackage() : base()
        {
        }

        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime Section0Begin
        {
            // Section i's begin is at byte 7*i and its end at 7*i + 2; for section 3 these are
            // bytes 21 and 23.
            get { return GetTime(0); }
        }

        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime Section0End
        {
            get { return GetTime(2); }
        }

        /// <summary>
        /// 时间段状态
        /// </summary>
        public byte Section0State
        {
            // The state byte is returned raw; no meaning is decoded from it here.
            get { return this.Data[4]; }
        }

        /// <summary>
        /// 是否繁忙
        /// </summary>
        public bool Section0Busy
        {
            // Busy means the byte is 0; any nonzero value reads as not busy.
            get { return this.Data[5] == 0; }
        }

        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime Section1Begin
        {
            // Byte 6, between sections 0 and 1, is skipped, as is byte 7*i + 6 for every section.
            get { return GetTime(7); }
        }

        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime Section1End
        {
            get { return GetTime(9); }
        }

        /// <summary>
        /// 时间段状态
        /// </summary>
        public byte Section1State
        {
            get { return this.Data[11]; }
        }

        /// <summary>
        /// 是否繁忙
        /// </summary>
        public bool Section1Busy
        {
            get { return this.Data[12] == 0; }
        }

        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime Section2Begin
        {
            get { return GetTime(14); }
        }

        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime Section2End
        {
            get { return GetTime(16); }
        }

        /// <summary>
        /// 时间段状态
        /// </summary>
        public byte Section2State
        {
            get { return this.Data[18]; }
        }

        /// <summary>
        /// 是否繁忙
        /// </summary>
        public bool Section2Busy
        {
            get { return this.Data[19] == 0; }
        }

        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime Section3Begin
        {
            get { return GetTime(21); }
        }

        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime Section3End
        {
            get { return GetTime(23); }
        }

        /// <summary>
        /// 时间段状态
        /// </summary>
        public byte Section3State
        {
            get { return this.Data[25]; }
        }

        /// <summary>
        /// 是否繁忙
        /// </summary>
        public bool Section3Busy
        {
            get { return this.Data[26] == 0; }
        }

        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime Section4Begin
        {
            get { return GetTime(28); }
        }

        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime Section4End
        {
            get { return GetTime(30); }
        }

        /// <summary>
        /// 时间段状态
        /// </summary>
        public byte Section4State
        {
            get { return this.Data[32]; }
        }

        /// <summary>
        /// 是否繁忙
        /// </summary>
        public bool Section4Busy
        {
            get { return this.Data[33] == 0; }
        }

        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime Section5Begin
        {
            get { return GetTime(35); }
        }

        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime Section5End
        {
            get { return GetTime(37); }
        }

        /// <summary>
        /// 时间段状态
        /// </summary>
        public byte Section5State
        {
            get { return this.Data[39]; }
        }

        /// <summary>
        /// 是否繁忙
        /// </summary>
        public bool Section5Busy
        {
            get { return this.Data[40] == 0; }
        }

        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime Section6Begin
        {
            get { return GetTime(42); }
        }

        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime Section6End
        {
            get { return GetTime(44); }
        }

        /// <summary>
        /// 时间段状态
        /// </summary>
        public byte Section6State
        {
            get { return this.Data[46]; }
        }

        /// <summary>
        /// 是否繁忙
        /// </summary>
        public bool Section6Busy
        {
            get { return this.Data[47] == 0; }
        }

        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime Section7Begin
        {
            get { return GetTime(49); }
        }

        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime Section7End
        {
            get { return GetTime(51); }
        }

        /// <summary>
        /// 时间段状态
        /// </summary>
        public byte Section7State
        {
            get { return this.Data[53]; }
        }

        /// <summary>
        /// 是否繁忙
        /// </summary>
        public bool Section7Busy
        {
            get { return this.Data[54] == 0; }
        }

        /// <summary>
        /// Shared by all sixteen begin and end properties.
        /// </summary>
        protected DateTime GetTime(int index)
        {
            // Minutes are added to midnight of 1 January 1970, so a count below 1440 stays on that
            // day: 480 gives 08:00, while 1500 gives 01:00 on 2 January.
            DateTime time = new DateTime(1970, 1, 1);

            byte[] temp = new byte[2];
            // Array.Copy throws if the payload has fewer than index + 2 bytes.
            Array.Copy(this.Data, index, temp, 0, temp.Length);
            // The byte order is the one the inherited TwoByteToUShort uses. At most 65535 minutes,
            // about 45 days, can be added.
            int time_minus = TwoByteToUShort(temp);
            return time.AddMinutes(time_minus);
        }
    }
}
