/*
 * Base class for this protocol's packets. It adds device type, DID and code to the inherited
 * command, address, payload and key. It provides two copy helpers and converters between DateTime
 * values and ASCII digit strings. Subclasses keep their payload in Data and expose typed
 * properties that call these converters at fixed offsets. The readers return a default DateTime
 * for null or short input, and the writers build two-digit text fields from the DateTime parts.
 */
using System;
using System.Text;
using TordeNia.CardSystem.Server.Communicate;
using System.Xml.Serialization;

namespace TordeNia.CardSystem.Server.Packages.Couns
{
    [Serializable]
    public class CounsPackage : Package
    {
        public byte DevType { get; set; }
        public byte DID { get; set; }
        public string Code { get; set; }

        public CounsPackage()
        {
            // Data starts as an empty array rather than null, so Clone can read its Length
            // straight away.
            Data = new byte[0];
            DevType = (byte)DevTypes.Client;
            DID = (byte)DevAddrs.Server;
        }

        public override string GetPackageName()
        {
            // Gives the command as lowercase hex padded to two digits: command 29 gives "1d" and
            // 33 gives "21".
            return Convert.ToString(Command, 16).PadLeft(2, '0');
        }

        /// <summary>
        /// 将当前对象(非内容)复制到另一个对象里面
        /// <param name="T">需要赋值到的对象</param>
        /// </summary>
        public T Create<T>() where T : Package, new()
        {
            // T has to be a CounsPackage type, because the result of the as-cast is used without a
            // null check. Data is assigned by reference, so the new object and this one share the
            // same payload array.
            T p = new T();
            CounsPackage t = p as CounsPackage;
            t.DestAddr2 = this.DestAddr2;
            t.DevType = this.DevType;
            t.DID = this.DID;
            t.Code = this.Code;
            t.Command = this.Command;
            t.Data = this.Data;
            t.Length = this.Length;
            t.PackageKeyValue = this.PackageKeyValue;
            return p;
        }

        /// <summary>
        /// 克隆一个新的信包
        /// </summary>
        /// <returns></returns>
        public Package Clone()
        {
            CounsPackage t = new CounsPackage();
            t.DestAddr2 = this.DestAddr2;
            t.DevType = this.DevType;
            t.DID = this.DID;
            t.Code = this.Code;
            t.Command = this.Command;
            // Clone copies Data into a new array, so changing the copy's bytes leaves this
            // packet's payload untouched.
            byte[] data = new byte[this.Data.Length];
            Array.Copy(this.Data, 0, data, 0, this.Data.Length);
            t.Data = data;
            t.Length = this.Length;
            t.PackageKeyValue = this.PackageKeyValue;
            return t;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("command:{0},", Convert.ToString(Command, 16));
            sb.AppendFormat("key:{0}", this.PackageKeyValue);
            sb.AppendFormat("destAddr:{0}", this.DestAddr2);
            sb.AppendFormat("data:{0}", this.BytesToHexString(Data));
            return sb.ToString();
        }

        public virtual string ToDesc()
        {
            return this.ToString();
        }

        public override byte[] GetPackageBytes()
        {
            // Each call packs through a new CounsBytePack.
            CounsBytePack bp = new CounsBytePack();
            byte[] buffer = bp.Pack(this);
            return buffer;
        }

        ///<summary>
        /// 将含有13字节的字节数组解析为DateTime
        ///</summary>
        ///<param name="data">需要解析的字节数组</param>
        ///<returns></returns>
        public DateTime Bytes13ToDateTime(byte[] data)
        {
            // Expects 13 ASCII digits: yyMMdd, one weekday digit, then HHmmss. Index 6, the
            // weekday, is skipped when parsing. Non-digit text makes int.Parse throw.
            if (data == null || data.Length < 13)
            {
                return new DateTime();
            }
            string re = Encoding.UTF8.GetString(data);
            // The two-digit year is always read as 20yy, so only years 2000–2099 round-trip.
            int year = int.Parse("20" + re.Substring(0, 2));
            int month = int.Parse(re.Substring(2, 2));
            int day = int.Parse(re.Substring(4, 2));
            int hour = int.Parse(re.Substring(7, 2));
            int minute = int.Parse(re.Substring(9, 2));
            int second = int.Parse(re.Substring(11, 2));
            return new DateTime(year, month, day, hour, minute, second);
        }

        ///<summary>
        /// 将含有13字节的字节数组解析为DateTime
        ///</summary>
        ///<param name="data">需要解析的字节数组</param>
        ///<param name="startIndex">开始解析的位置索引</param>
        ///<returns></returns>
        public DateTime Bytes13ToDateTime(byte[] data, int startIndex)
        {
            // Copies 13 bytes starting at startIndex, and Array.Copy throws if fewer remain.
            byte[] p = new byte[13];
            Array.Copy(data, startIndex, p, 0, 13);
            return this.Bytes13ToDateTime(p);
        }

        ///<summary>
        /// 将日期转换为含有13字节的字节数组
        ///</summary>
        ///<param name="time">需要转换的日期</param>
        ///<returns></returns>
        public byte[] DateTimeToBytes13(DateTime time)
        {
            // Writes yy, MM and dd, then the DayOfWeek number (0 for Sunday up to 6), then HH, mm
            // and ss, giving 13 ASCII bytes. Substring(2, 2) keeps the last two digits of a
            // four-digit year and throws for years below 1000.
            string re = string.Format("{0}{1}{2}{3}{4}{5}{6}",
                time.Year.ToString().Substring(2, 2), time.Month.ToString().PadLeft(2, '0'),
                time.Day.ToString().PadLeft(2, '0'), (int)time.DayOfWeek,
                time.Hour.ToString().PadLeft(2, '0'), time.Minute.ToString().PadLeft(2, '0'),
                time.Second.ToString().PadLeft(2, '0'));
            return Encoding.UTF8.GetBytes(re);
        }

        /// <summary>
        /// 将含有10字节的字节数组解析为DateTime
        /// </summary>
        /// <param name="data">需要解析的字节数组</param>
        /// <returns></returns>
        public DateTime BytesToDateTime(byte[] data)
        {
            if (data == null || data.Length < 10)
            {
                return new DateTime();
            }
            // Reads the first ten digits as yyMMddHHmm. Seconds are set to 0, and anything after
            // index 9 is ignored.
            string re = Encoding.UTF8.GetString(data);
            int year = int.Parse("20" + re.Substring(0, 2));
            int month = int.Parse(re.Substring(2, 2));
            int day = int.Parse(re.Substring(4, 2));
            int hour = int.Parse(re.Substring(6, 2));
            int minute = int.Parse(re.Substring(8, 2));
            return new DateTime(year, month, day, hour, minute, 0);
        }

        ///<summary>
        /// 将含有10字节的字节数组解析为DateTime
        ///</summary>
        ///<param name="data">需要解析的字节数组</param>
        ///<param name="startIndex">开始解析的位置索引</param>
        ///<returns></returns>
        public DateTime BytesToDateTime(byte[] data, int startIndex)
        {
            // The ten copied bytes sit in a 12-byte array whose last two bytes stay zero; only the
            // first ten are parsed.
            byte[] p = new byte[12];
            Array.Copy(data, startIndex, p, 0, 10);
            return this.BytesToDateTime(p);
        }

        ///<summary>
        /// 将日期转换为含有10字节的字节数组
        ///</summary>
        ///<param name="time">需要转换的日期</param>
        ///<returns></returns>
        public byte[] DateTimeToBytes(DateTime time)
        {
            // A fixed "00" follows the minutes, so the result is 12 ASCII bytes, and
            // BytesToDateTime reads back only the first ten. Example: 09:05 ends the text with
            // "090500".
            string re = string.Format("{0}{1}{2}{3}{4}00", time.Year.ToString().Substring(2, 2),
                time.Month.ToString().PadLeft(2, '0'), time.Day.ToString().PadLeft(2, '0'),
                time.Hour.ToString().PadLeft(2, '0'), time.Minute.ToString().PadLeft(2, '0'));
            return Encoding.UTF8.GetBytes(re);
        }

        ///<summary>
        /// 将含有6字节的字节数组解析为DateTime
        ///</summary>
        ///<param name="data">需要解析的字节数组</param>
        ///<returns></returns>
        public DateTime BytesToDate(byte[] data)
        {
            if (data == null || data.Length < 6)
            {
                return new DateTime();
            }
            // Reads yyMMdd, and the time of day is midnight.
            string re = Encoding.UTF8.GetString(data);
            int year = int.Parse("20" + re.Substring(0, 2));
            int month = int.Parse(re.Substring(2, 2));
            int day = int.Parse(re.Substring(4, 2));
            return new DateTime(year, month, day);
        }

        ///<summary>
        /// 将含有6字节的字节数组解析为DateTime
        ///</summary>
        ///<param name="data">需要解析的字节数组</param>
        ///<param name="startIndex">开始解析的位置索引</param>
        ///<returns></returns>
        public DateTime BytesToDate(byte[] data, int startIndex)
        {
            byte[] p = new byte[6];
            Array.Copy(data, startIndex, p, 0, 6);
            return this.BytesToDate(p);
        }

        ///<summary>
        /// 将日期转换为含有6字节的字节数组
        ///</summary>
        ///<param name="time">需要转换的日期</param>
        ///<returns></returns>
        public byte[] DateToBytes(DateTime time)
        {
            // Writes six ASCII bytes as yyMMdd, the form that BytesToDate reads back for years
            // 2000–2099.
            string re = string.Format("{0}{1}{2}", time.Year.ToString().Substring(2, 2),
                time.Month.ToString().PadLeft(2, '0'), time.Day.ToString().PadLeft(2, '0'));
            return Encoding.UTF8.GetBytes(re);
        }

        ///<summary>
        /// 将含有4字节的字节数组解析为DateTime
        ///</summary>
        ///<param name="data">需要解析的字节数组</param>
        ///<returns></returns>
        public DateTime Bytes4ToDate(byte[] data)
        {
            if (data == null || data.Length < 4)
            {
                return new DateTime();
            }
            string re = Encoding.UTF8.GetString(data);
            int month = int.Parse(re.Substring(0, 2));
            int day = int.Parse(re.Substring(2, 2));
            // Only month and day are stored, so the year comes from the local clock at call time.
            // A stored 29 February throws when the current year is not a leap year.
            DateTime now = DateTime.Now;
            return new DateTime(now.Year, month, day);
        }

        ///<summary>
        /// 将含有4字节的字节数组解析为DateTime
        ///</summary>
        ///<param name="data">需要解析的字节数组</param>
        ///<param name="startIndex">开始解析的位置索引</param>
        ///<returns></returns>
        public DateTime Bytes4ToDate(byte[] data, int startIndex)
        {
            byte[] p = new byte[4];
            Array.Copy(data, startIndex, p, 0, 4);
            return this.Bytes4ToDate(p);
        }

        ///<summary>
        /// 将日期转换为含有4字节的字节数组
        ///</summary>
        ///<param name="time">需要转换的日期</param>
        ///<returns></returns>
        public byte[] DateToBytes4(DateTime time)
        {
            // Writes MMdd with no year, which is why Bytes4ToDate supplies the current one.
            string re = string.Format("{0}{1}",
                time.Month.ToString().PadLeft(2, '0'), time.Day.ToString().PadLeft(2, '0'));
            return Encoding.UTF8.GetBytes(re);
        }

        ///<summary>
        /// 将含有4字节的字节数组解析为DateTime
        ///</summary>
        ///<param name="data">需要解析的字节数组</param>
        ///<returns></returns>
        public DateTime Bytes4ToTime(byte[] data)
        {
            if (data == null || data.Length < 4)
            {
                return new DateTime();
            }
            // The date part comes from DateTime.Now, so the same bytes give a different DateTime
            // on each day. Example: "0905" gives 09:05:00 today.
            DateTime now = DateTime.Now;
            string re = Encoding.UTF8.GetString(data);
            int hour = int.Parse(re.Substring(0, 2));
            int minute = int.Parse(re.Substring(2, 2));
            return new DateTime(now.Year, now.Month, now.Day, hour, minute, 0);
        }

        ///<summary>
        /// 将含有4字节的字节数组解析为DateTime
        ///</summary>
        ///<param name="data">需要解析的字节数组</param>
        ///<param name="startIndex">开始解析的位置索引</param>
        ///<returns></returns>
        public DateTime Bytes4ToTime(byte[] data, int startIndex)
        {
            byte[] p = new byte[4];
            Array.Copy(data, startIndex, p, 0, 4);
            return this.Bytes4ToTime(p);
        }

        ///<summary>
        /// 将日期转换为含有4字节的字节数组
        ///</summary>
        ///<param name="time">需要转换的日期</param>
        ///<returns></returns>
        public byte[] TimeToBytes4(DateTime time)
        {
            string re = string.Format("{0}{1}",
                time.Hour.ToString().PadLeft(2, '0'), time.Minute.ToString().PadLeft(2, '0'));
            return Encoding.UTF8.GetBytes(re);
        }

        /// <summary>
        /// 将含有4字节的字节数组解析为数字
        /// </summary>
        /// <param name="input">需要解析的字节数组</param>
        /// <returns></returns>
        public int BytesToNumber(byte[] input)
        {
            // Parses the bytes as ASCII decimal text: leading zeros, a sign and surrounding
            // whitespace are accepted, and anything else throws.
            return int.Parse(Encoding.UTF8.GetString(input));
        }

        /// <summary>
        /// 将数字转换为指定长度的字节数组
        /// </summary>
        /// <param name="input">需要转换的数字</param>
        /// <param name="len">需要转换为字节数组的长度</param>
        /// <returns></returns>
        public byte[] NumberToBytes(int input, int len)
        {
            // Packs two decimal digits per byte, with the first digit in the high nibble. Example:
            // 1234 with len 6 pads to "000000001234" and gives the bytes 00 00 00 00 12 34 in hex.
            // PadLeft never shortens, so a number with more than len*2 digits keeps only its
            // leading len*2 digits. For a negative number, the '-' makes int.Parse throw.
            string num = input.ToString().PadLeft(len * 2, '0');
            byte[] bs = new byte[len];
            for (int i = 0; i < bs.Length; i++)
            {
                bs[i] = Convert.ToByte(int.Parse(num.Substring(i * 2, 1)) << 4 | int.Parse(num.Substring(i * 2 + 1, 1)));
            }
            return bs;
        }

    }
}
