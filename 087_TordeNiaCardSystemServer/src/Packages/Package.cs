/*
 * Protocol message model: header fields (Command, addresses, FlowNo, Status, ReqRes, Length) plus
 * a Data payload that subclasses size and fill through the offset setters. GetPackageBytes hands
 * the object to a new BytePack, which copies the header fields into a HeaderPackage and frames the
 * header plus Data. BytePack.UnPack goes the other way and builds a plain Package, and Create<T>
 * can then turn it into a typed subclass that shares the same payload. The conversion region
 * repeats ByteHelper's big-endian number, date, hex and BCD helpers as instance methods, with
 * stricter checks in a few places.
 */
using System;
using System.Linq;
using System.Text;

namespace TordeNia.CardSystem.Server.Packages
{
    [System.Serializable]
    public class Package
    {
        /// <summary>
        /// Data starts empty rather than null, so DataLength, Clone and ToString work before a
        /// subclass assigns its own payload.
        /// </summary>
        public Package()
        {
            Data = new byte[0];
        }

        public virtual string GetPackageName()
        {
            // The result is lowercase hex without padding: 0x2281 gives "2281" and 0x0A gives "a".
            return Convert.ToString(Command, 16);
        }

        public virtual string Topic { get; set; }

        /// <summary>
        /// 0 不需要等待回复
        /// </summary>
        public int Timeout { get; set; }

        public virtual string PackageKeyValue { get; set; }

        public virtual bool IsRequest {
            get;
            private set;
        }

        /// <summary>
        /// 关连的包，如回复包是请示包的关连包
        /// </summary>
        public virtual Package RelationPackage {
            get;
            set;
        }

        public virtual object Sender {
            get;
            set;
        }

        /// <summary>
        /// Returns the live array, not a copy, so changes made by the caller alter this package's
        /// payload.
        /// </summary>
        public byte[] GetData()
        {
            return Data;
        }


        /// <summary>
        /// command
        /// </summary>
        public virtual ushort Command {
            get;
            set;
        }

        /// <summary>
        /// Only subclasses and this assembly, such as BytePack and ExceptionPackage, can write
        /// this; other callers read it through GetData.
        /// </summary>
        protected internal virtual byte[] Data {
            get;
            set;
        }

        public virtual ushort SrcAddr {
            get;
            set;
        }

        public virtual ushort DestAddr {
            get;
            set;
        }

        /// <summary>
        /// 终端ID12位数 用于json通讯的读卡器id
        /// </summary>
        public virtual string DestAddr2 {
            get;
            set;
        }

        /// <summary>
        /// 流水号 2字节
        /// </summary>
        public virtual ushort FlowNo {
            get;
            set;
        }

        public virtual byte Status {
            get;
            set;
        }

        /// <summary>
        /// BytePack.UnPack sets this from the header, while Pack recomputes the length itself and
        /// ignores this value.
        /// </summary>
        public virtual ushort Length {
            get;
            internal set;
        }

        public virtual int DataLength {
            get {
                return Data.Length;
            }
        }

        /// <summary>
        /// 0-请求; 
        /// 1-响应;
        /// 2-主动上传;
        /// </summary>
        public virtual byte ReqRes {
            get;
            set;
        }

        /// <summary>
        /// Copies Command, DestAddr, Length, SrcAddr, Status, ReqRes and FlowNo and shares the same
        /// Data array. These values overwrite whatever T's constructor set, such as the Command and
        /// ReqRes fixed by X2281ReqPackage. Topic, Timeout, Sender and the other properties keep
        /// T's defaults.
        /// </summary>
        public virtual T Create<T>() where T : Package, new()
        {
            T item = new T();
            item.Command = Command;
            item.Data = Data;
            item.DestAddr = DestAddr;
            item.Length = Length;
            item.SrcAddr = SrcAddr;
            item.Status = Status;
            item.ReqRes = ReqRes;
            item.FlowNo = FlowNo;
            return item;
        }

        /// <summary>
        /// Unlike Create, this copies the payload into a new array, but the result is always a
        /// plain Package, and Topic, Timeout, Sender and RelationPackage are not carried over.
        /// </summary>
        public virtual Package Clone()
        {
            var result = new Package();
            result.Command = Command;
            var newData = new byte[Data.Length];
            Array.Copy(Data, 0, newData, 0, Data.Length);
            result.Data = newData;
            result.DestAddr = DestAddr;
            result.Length = Length;
            result.SrcAddr = SrcAddr;
            result.Status = Status;
            result.ReqRes = ReqRes;
            result.FlowNo = FlowNo;
            return result;
        }

        public override string ToString()
        {
            // Fields are joined without separators, and numbers are unpadded lowercase hex, for
            // example "command:2281srcAddr:ffffdestAddr:ffffdata:0012".
            var sb = new StringBuilder();
            sb.AppendFormat("command:{0}", Convert.ToString(Command, 16));
            sb.AppendFormat("srcAddr:{0}", Convert.ToString(SrcAddr, 16));
            sb.AppendFormat("destAddr:{0}", Convert.ToString(DestAddr, 16));
            sb.AppendFormat("data:{0}", BytesToHexString(Data));

            return sb.ToString();
        }

        #region Convert 
        public byte[] UIntToFourByte(uint arg)
        {
            var nums = new byte[4];

            nums[0] = (byte)((arg >> 24) & 0xff);
            nums[1] = (byte)((arg >> 16) & 0xff);
            nums[2] = (byte)((arg >> 8) & 0xff);
            nums[3] = (byte)((arg >> 0) & 0xff);

            return nums;
        }
        /// <summary>
        /// This overload requires exactly four bytes, while the index overload needs only index + 4
        /// bytes.
        /// </summary>
        public uint FourByteToUInt(byte[] fourBytes)
        {
            if (fourBytes == null || fourBytes.Length != 4) throw new ArgumentException();
            return FourByteToUInt(fourBytes, 0);
        }
        /// <summary>
        /// 读取4字节，当长度不足时抛出异常
        /// </summary>
        /// <param name="fourBytes"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public uint FourByteToUInt(byte[] fourBytes, int index)
        {
            if (fourBytes == null || fourBytes.Length < index + 4) throw new ArgumentException();

            // Big-endian: {0x00, 0x00, 0x01, 0x00} at index 0 gives 256.
            return ((uint)fourBytes[index] << 24) + ((uint)fourBytes[index + 1] << 16) + ((uint)fourBytes[index + 2] << 8) + fourBytes[index + 3];
        }

        public byte[] UShortToTwoByte(ushort arg)
        {
            byte[] nums = new byte[2];

            nums[0] = (byte)((arg >> 8) & 0xff);
            nums[1] = (byte)((arg >> 0) & 0xff);

            return nums;
        }
        public ushort TwoByteToUShort(byte[] twoBytes)
        {
            if (twoBytes == null || twoBytes.Length != 2) throw new ArgumentException();
            return TwoByteToUShort(twoBytes, 0);
        }
        /// <summary>
        /// 读取2字节，当长度不足时抛出异常
        /// </summary>
        /// <param name="twoBytes"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public ushort TwoByteToUShort(byte[] twoBytes, int index)
        {
            // Needs at least index + 2 bytes; {0x12, 0x34} at index 0 gives 0x1234.
            if (twoBytes == null || twoBytes.Length < index + 2) throw new ArgumentException();
            return (ushort)((twoBytes[index] << 8) + twoBytes[index + 1]);
        }

        public byte[] DateTimeToFourByte(DateTime date)
        {
            byte[] nums = new byte[4];
            // Counts seconds since the Unix epoch, ignoring DateTime.Kind, and the uint cast drops
            // any fraction.
            TimeSpan ts = date - new DateTime(1970, 1, 1);
            uint arg = (uint)ts.TotalSeconds;
            nums[0] = (byte)((arg >> 24) & 0xff);
            nums[1] = (byte)((arg >> 16) & 0xff);
            nums[2] = (byte)((arg >> 8) & 0xff);
            nums[3] = (byte)((arg >> 0) & 0xff);
            return nums;
        }

        public DateTime FourByteToDateTime(byte[] bytes)
        {
            if (bytes == null || bytes.Length != 4) throw new ArgumentException();
            return FourByteToDateTime(bytes, 0);
        }

        /// <summary>
        /// 读取自1970/1/1/ 0:0:0 起的秒数
        /// </summary>
        /// <param name="bytes"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public DateTime FourByteToDateTime(byte[] bytes, int index)
        {
            // FourByteToUInt does the bounds check and throws ArgumentException when fewer than
            // index + 4 bytes are available.
            uint arg = FourByteToUInt(bytes, index);
            return new DateTime(1970, 1, 1).AddSeconds(arg);
        }

        public byte[] DateTimeToTwoByte(DateTime date)
        {
            byte[] nums = new byte[2];

            TimeSpan ts = date - new DateTime(1970, 1, 1);
            // Counts whole days since the epoch and keeps only the low 16 bits, so day 19000 is
            // written as 0x4A 0x38.
            uint arg = (uint)ts.TotalDays;
            nums[0] = (byte)((arg >> 8) & 0xff);
            nums[1] = (byte)((arg >> 0) & 0xff);
            return nums;
        }

        public DateTime TwoByteToDateTime(byte[] bytes)
        {
            // Only the first two bytes are read, and longer arrays are accepted.
            if (bytes == null || bytes.Length < 2) throw new ArgumentException();
            int arg = bytes[0] * 256 + bytes[1];
            return new DateTime(1970, 1, 1).AddDays(arg);
        }

        /// <summary>
        /// 字符串转换成字节数组
        /// </summary>
        /// <param name="hex">字符串中的每个字符将转换成一个字节，长度为字符串长度除以2，10进制字符:0~9；ascii字符：A~Z或a~z</param>
        /// <returns></returns>
        public byte[] HexStringToBytes(string hex)
        {
            // Unlike ByteHelper.HexStringToBytes, odd-length input is rejected here instead of
            // being padded with a leading '0'.
            if (hex.Length % 2 != 0)
                throw new ArgumentOutOfRangeException("参数必须是偶数字符个数");
            byte[] bytes = new byte[hex.Length / 2];
            for (int i = 0; i < hex.Length; i += 2)
            {
                var charsOfBytes = new string(new char[] { hex[i], hex[i + 1] });
                bytes[i / 2] = Byte.Parse(charsOfBytes,System.Globalization.NumberStyles.AllowHexSpecifier);
            }
            return bytes;
        }

        /// <summary>
        /// 字节数组转换成字符串
        /// </summary>
        /// <param name="value">字符串中的每个字符将转换成一个字节，长度为字符串长度除以2，10进制字符:0~9；ascii字符：A~Z或a~z</param>
        /// <returns></returns>
        public string BytesToHexString(byte[] bytes)
        {
            // Null or empty input returns an empty string.
            if (bytes == null || bytes.Length == 0)
            {
                return string.Empty;
            }
            StringBuilder sb = new StringBuilder();
            foreach (byte b in bytes)
            {
                string item = Convert.ToString(b, 16);
                // Convert.ToString gives unpadded lowercase digits, so single digits are padded
                // here; {0x02, 0xD1} ends up as "02D1".
                if (item.Length == 1)
                {
                    item = "0" + item;
                }
                sb.Append(item);
            }
            return sb.ToString().ToUpper();
        }

        /// <summary>
        /// 字符串转BCD
        /// </summary>
        /// <param name="value">字符串长度必须是偶数位BCD用于时间测试，可根据需要隔1个字符添加一个：和"/"时间分隔符</param>
        /// <returns></returns>
        public byte[] StringToBCD(string str)
        {
            string length = str;
            // Encodes the same way as ByteHelper.StringToBCD: digits only, with a leading zero
            // added to odd-length input, so "123" becomes {0x01, 0x23}. Any other input returns
            // null.
            if (!string.IsNullOrWhiteSpace(str) && length.All(i => char.IsDigit(i)))
            {
                if (length.Length % 2 != 0)
                {
                    length = "0" + length;
                }
                byte[] bcd = new byte[length.Length / 2];
                for (int idx = 0; idx < length.Length; idx++)
                {
                    int val = length[idx] - '0';
                    int shift = (idx % 2) == 0 ? 4 : 0;
                    bcd[idx / 2] = ByteExtensions.SetBitValue(bcd[idx / 2], (byte)val, shift, 4);
                }
                return bcd;
            }
            else return null;
        }
        #endregion

        #region logical 

        /// <summary>
        /// SetAddr
        /// </summary>
        /// <param name="nodeaddress"></param>
        /// <param name="address"></param>
        /// <returns></returns>
        public virtual ushort SetAddr(int nodeaddress, int address)
        {
            // With a positive node address, the upper nibble of the high byte takes the low four
            // bits of address and the low byte takes the node address: nodeaddress 0x12 and
            // address 3 give 0x30 * 0x100 + 0x12 = 0x3012. Otherwise address alone is returned,
            // truncated to 16 bits.
            if (nodeaddress > 0)
            {
                return (ushort)(((address & 0xF) << 4) * 0x100 + (nodeaddress & 0xFF));
            }
            return (ushort)address;
        }

        /// <summary>
        /// 把时间转置为从零点到目前的分钟
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public virtual ushort ParseMinute(DateTime date)
        {
            // Minutes since midnight, from 0 to 1439; 13:05 gives 785.
            return (ushort)(date.Hour * 60 + date.Minute);
        }
        #endregion

        /// <summary>
        /// ClearAll fills the existing payload with 0xFF and ClearZero fills it with 0x00; neither
        /// changes its length.
        /// </summary>
        public virtual void ClearAll()
        {
            for (int i = 0; i < Data.Length; i++)
            {
                Data[i] = 0xFF;
            }
        }

        public virtual void ClearZero()
        {
            for (int i = 0; i < Data.Length; i++)
            {
                Data[i] = 0x00;
            }
        }

        public virtual void SetString(string str, int offset, int maxbytelength)
        {
            // Encodes with Encoding.Default and copies at most maxbytelength bytes to offset.
            // Bytes past the text keep their old values, and a multi-byte character can be cut at
            // the limit. Array.Copy throws if offset plus size runs past the end of Data.
            byte[] btCharaters = Encoding.Default.GetBytes(str);
            int size = btCharaters.Length;
            if (size > maxbytelength)
                size = maxbytelength;
            Array.Copy(btCharaters, 0, Data, offset, size);
        }

        public virtual void SetDate(DateTime date, int offset)
        {
            // The year is stored as its last two digits in plain binary, not BCD, followed by the
            // month and the day. A year ending in 07 becomes 0x07, and day 25 becomes 0x19.
            byte year = Convert.ToByte(Convert.ToInt16(date.Year.ToString().Substring(2, 2).ToString()));
            byte month = Convert.ToByte(date.Month);
            byte day = Convert.ToByte(date.Day);
            Data[offset] = year;
            Data[offset + 1] = month;
            Data[offset + 2] = day;
        }

        public virtual void SetByte(int offset, byte value)
        {
            Data[offset] = value;
        }

        public virtual byte[] StringToBytes(string str)
        {
            // Each group of eight '0' or '1' characters becomes one byte, and characters beyond a
            // multiple of eight are ignored, so "0000000111111111" gives {0x01, 0xFF}.
            int size = str.Length / 8;
            byte[] btReturn = new byte[size];
            for (int i = 0; i < size; i++)
            {
                string btValue = str.Substring(i * 8, 8);
                btReturn[i] = Convert.ToByte(btValue, 2);
            }
            return btReturn;
        }

        public virtual byte[] GetPackageBytes()
        {
            return GetPackageBytes(false);
        }

        public virtual byte[] GetPackageBytes(bool keepOriginalData)
        {
            // Each call creates a BytePack with the default ByteConvert and hasPrepare set to
            // false. keepOriginalData skips byte escaping but still adds the 0xF5 start byte.
            var p = new BytePack();
            var result = p.Pack(this, keepOriginalData);
            return result;
        }
    }

}
