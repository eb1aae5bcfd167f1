/*
 * Decodes one holiday entry. Number, level, start month and start day are at bytes 0-3, a start
 * minute at bytes 4-5, end month and end day at bytes 6-7, and an end minute at bytes 8-9.
 */
using System;
using TordeNia.CardSystem.Server.Packages;

namespace NORLALIX.Packages
{
    public class X32CFResPackage : ResPackage
    {
        public X32CFResPackage() : base()
        {
        }

        /// <summary>
        /// 节假日编号(0-19)
        /// </summary>
        public byte No
        {
            get { return this.Data[0]; }
        }

        /// <summary>
        /// 等级
        /// </summary>
        public byte Level
        {
            get { return this.Data[1]; }
        }

        /// <summary>
        /// 起始月
        /// </summary>
        public byte StartMonth
        {
            get { return this.Data[2]; }
        }

        /// <summary>
        /// 起始日
        /// </summary>
        public byte StartDay
        {
            get { return this.Data[3]; }
        }

        /// <summary>
        /// 开始分钟
        /// </summary>
        public short StartTime
        {
            // BitConverter reads in host byte order, which is little-endian on most machines, so
            // the bytes 0xE0 0x01 give 480. The result is signed, so a high byte of 0x80 or more
            // gives a negative number.
            get { return BitConverter.ToInt16(this.Data, 4); }
        }

        /// <summary>
        /// 结束月
        /// </summary>
        public byte EndMonth
        {
            get { return this.Data[6]; }
        }

        /// <summary>
        /// 结束日
        /// </summary>
        public byte EndDay
        {
            get { return this.Data[7]; }
        }

        /// <summary>
        /// 结束分钟
        /// </summary>
        public short EndTime
        {
            // Bytes 8-9 are the last read, so the payload needs at least 10 bytes.
            get { return BitConverter.ToInt16(this.Data, 8); }
        }
    }
}
