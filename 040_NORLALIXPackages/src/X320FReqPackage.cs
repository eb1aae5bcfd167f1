/*
 * Builds command 0x320F requests that define a stored record in a 10-byte data field. The field
 * holds a record number, a permission level, and a start and an end collection window, each given
 * as month, day and a two-byte hour-minute value. Each property reads and writes its own fixed
 * offset in Data, so the properties can be set in any order.
 */
namespace NORLALIX.Packages {
    using TordeNia.CardSystem.Server.Packages;
    using System;

    /// <summary>设置存储记录请求</summary>
    public class X320FReqPackage : ReqPackage {
        /// <summary>初始化实例</summary>
        public X320FReqPackage() {
            this.Command = 0x320F;
            this.ReqRes = 0x00;
            // Layout: No 0, Level 1, start month 2, start day 3, start time 4-5, end month 6, end
            // day 7, end time 8-9.
            this.Data = new byte[10];
        }

        /// <summary>存储记录的编号 1Byte</summary>
        public byte No {
            get {
                return this.Data[0];
            }
            set {
                this.Data[0] = value;
            }
        }

        /// <summary>记录权限 1Byte</summary>
        public byte Level {
            get {
                return this.Data[1];
            }
            set {
                this.Data[1] = value;
            }
        }

        /// <summary>记录采集开始时间(月)1Bytes</summary>
        public byte StartMonth {
            get {
                return this.Data[2];
            }
            set {
                this.Data[2] = value;
            }
        }

        /// <summary>记录采集开始时间(日)1Bytes</summary>
        public byte StartDay {
            get {
                return this.Data[3];
            }
            set {
                this.Data[3] = value;
            }
        }

        /// <summary>记录采集开始时间(时分)2Bytes</summary>
        public short StartTime {
            get {
                // BitConverter uses the machine's byte order, which is little-endian on common
                // platforms, so there the low byte of StartTime sits at Data[4].
                return BitConverter.ToInt16(this.Data, 4);
            }
            set {
                var st = BitConverter.GetBytes(value);
                Array.Copy(st, 0, this.Data, 4, st.Length);
            }
        }

        /// <summary>记录采集结束时间(月)1Bytes</summary>
        public byte EndMonth {
            get {
                return this.Data[6];
            }
            set {
                this.Data[6] = value;
            }
        }

        /// <summary>记录采集结束时间(日)1Bytes</summary>
        public byte EndDay {
            get {
                return this.Data[7];
            }
            set {
                this.Data[7] = value;
            }
        }

        /// <summary>记录采集结束时间(时分)2Bytes</summary>
        public short EndTime {
            get {
                return BitConverter.ToInt16(this.Data, 8);
            }
            set {
                // Follows the same byte-order rule as StartTime, at offsets 8 and 9.
                var st = BitConverter.GetBytes(value);
                Array.Copy(st, 0, this.Data, 8, st.Length);
            }
        }
    }
}
