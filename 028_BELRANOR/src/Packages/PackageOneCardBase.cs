/*
 * Builds and parses framed packets that begin with a 0xF5 marker byte. PackageOneCardBase keeps
 * the header fields and Data. ToBytes calls GetRawData, which lays out a 15-byte header plus Data
 * and fills in checksum and length, then ReplaceSpecialBytes escapes every later 0xF5 and 0xFA.
 * Incoming bytes go the other way: ConvertToRawData undoes the escaping, IsValid compares the
 * carried checksum with a recomputed one, and ParsePackageFrom copies the fields into the current
 * instance. PackageBytePack assembles a similar frame from a separate header object, with its own
 * checksum and escaping code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TordeNia.CardSystem.Server.Packages;

namespace BELRANOR.Packages
{
    /// <summary>
    /// Subclasses set Command in their constructor and override SetData to shape Data.
    /// ParsePackageFrom fills and returns this same instance, so parsing into a reused object
    /// overwrites its earlier fields.
    /// </summary>
    public class PackageOneCardBase : IPackage
    {
        private Byte _BeginByte;
        private UInt16 _ChecksumValue;
        private UInt16 _Command;
        private UInt16 _SrcAddr;
        private UInt16 _DestAddr;
        private UInt16 _FlowNo;
        private Byte _Status;
        private Byte _ReqRes;
        private Byte[] _Data;

        public PackageOneCardBase()
        {
            // IsValid rejects any frame whose first byte is not 0xF5, and escaping skips index 0,
            // so this marker reaches the wire unchanged.
            BeginByte = 0xF5;
        }

        /// <summary>
        /// 包始标记 
        /// </summary>
        public Byte BeginByte
        {
            get { return _BeginByte; }
            set { _BeginByte = value; }
        }

        public virtual UInt16 PackageLength
        {
            get
            {
                // Counts every unescaped byte after the marker: 14 header bytes plus Data. With 4
                // Data bytes the raw frame is 19 bytes long and this gives 18.
                return (UInt16)(12 + 2 + (this.Data != null ? this.Data.Length : 0));
            }
        }

        /// <summary>
        /// 校验
        /// </summary>
        public UInt16 ChecksumValue
        {
            get { return _ChecksumValue; }
            // Set by GetRawData and ParsePackageFrom; before either runs it reads 0.
            protected set { _ChecksumValue = value; }
        }

        /// <summary>
        /// 命令号
        /// </summary>
        public UInt16 Command
        {
            get { return _Command; }
            set { _Command = value; }
        }

        /// <summary>
        /// 源地址
        /// </summary>
        public UInt16 SrcAddr
        {
            get { return _SrcAddr; }
            set { _SrcAddr = value; }
        }

        /// <summary>
        /// 目的地址
        /// </summary>
        public UInt16 DestAddr
        {
            get { return _DestAddr; }
            set { _DestAddr = value; }
        }

        public UInt16 FlowNo
        {
            get { return _FlowNo; }
            set { _FlowNo = value; }
        }

        /// <summary>
        /// 状态
        /// </summary>
        public Byte Status
        {
            get { return _Status; }
            set { _Status = value; }
        }

        /// <summary>
        /// 命令请求应答
        /// </summary>
        public Byte ReqRes
        {
            get { return _ReqRes; }
            set { _ReqRes = value; }
        }

        /// <summary>
        /// 叠加报文数据结果
        /// </summary>
        public Byte[] Data
        {
            get { return _Data; }
            protected set { _Data = value; }
        }

        #region IPackage 成员

        /// <summary>
        /// Copies extensionData into a fresh array and ignores otherFields; the return value is the
        /// new Data length. A null list makes AddRange throw.
        /// </summary>
        public virtual int SetData(List<byte> extensionData, params object[] otherFields)
        {
            List<Byte> data = new List<byte>();

            data.AddRange(extensionData);

            this.Data = data.ToArray();

            return data.Count;
        }

        public byte[] ToBytes()
        {
            // Checksum and length are filled in on the unescaped bytes first; escaping then
            // lengthens the array by one byte for each 0xF5 or 0xFA after the marker.
            Byte[] rawBytes = this.GetRawData();

            Byte[] resultBytes = this.ReplaceSpecialBytes(rawBytes);

            return resultBytes;
        }

        /// <summary>
        /// 组装出原始报文数据
        /// </summary>
        /// <returns></returns>
        public virtual byte[] GetRawData()
        {
            // Layout by index: 0 marker, 1-2 checksum, 3-4 length, 5-6 SrcAddr, 7-8 DestAddr, 9-10
            // FlowNo, 11-12 Command, 13 ReqRes, 14 Status, and 15 onward Data.
            List<Byte> data = new List<byte>();

            data.Add(this.BeginByte);
            // Zero placeholders for checksum and length, overwritten once the array exists.
            data.AddRange(BitConverter.GetBytes((UInt16)0));
            data.AddRange(BitConverter.GetBytes((UInt16)0));
            Byte[] srcAddr = BitConverter.GetBytes(SrcAddr);
            // BitConverter gives bytes in machine order. Writing [1] then [0] puts the high byte
            // first on a little-endian machine, so SrcAddr 0x0102 becomes 01 02; ParsePackageFrom
            // swaps them back the same way.
            data.AddRange(new byte[] { srcAddr[1], srcAddr[0] });
            Byte[] destAddr = BitConverter.GetBytes(DestAddr);
            data.AddRange(new byte[] { destAddr[1], destAddr[0] });
            Byte[] flowNo = BitConverter.GetBytes(FlowNo);
            data.AddRange(new byte[] { flowNo[1], flowNo[0] });
            Byte[] command = BitConverter.GetBytes(Command);
            data.AddRange(new byte[] { command[1], command[0] });
            data.Add(this.ReqRes);
            data.Add(this.Status);

            if (this.Data != null && this.Data.Length > 0)
            {
                data.AddRange(this.Data);
            }

            Byte[] result = data.ToArray();
            // The sum runs from index 3 to the end, so it covers the length bytes while they still
            // hold zero, because the length is written only after this.
            Byte[] checksum = this.Checksum(result, 3);
            result[1] = checksum[1];
            result[2] = checksum[0];
            // ChecksumValue keeps the sum itself, not the swapped pair written to indexes 1 and 2.
            this.ChecksumValue = BitConverter.ToUInt16(checksum, 0);

            Byte[] packageLength = BitConverter.GetBytes(this.PackageLength);
            result[3] = packageLength[1];
            result[4] = packageLength[0];

            return result;
        }

        public virtual byte[] Checksum(byte[] dataBytes, int startIndex)
        {
            // An odd count after startIndex is rounded up to even so the last byte gets a zero
            // partner; 7 bytes from index 3 of a 10-byte array give a length of 8.
            Int32 length = (dataBytes.Length - startIndex) % 2 != 0 ? dataBytes.Length - startIndex + 1 : dataBytes.Length - startIndex;
            // With an even count and a startIndex of 0, the original array is used directly.
            Byte[] addPadding = dataBytes;
            // Padding goes into the copy, so the caller's array is only read, never changed.
            if (length != dataBytes.Length - startIndex || startIndex != 0)
            {
                addPadding = new Byte[length];
                Array.Copy(dataBytes, startIndex, addPadding, 0, dataBytes.Length - startIndex);
            }

            UInt16 sum = 0;
            // Each pair is read by BitConverter in machine order. On a little-endian machine,
            // bytes 01 02 03, padded to 01 02 03 00, sum to 0x0201 + 0x0003 = 0x0204.
            for (int i = 0; i < length; i += 2)
            {
                UInt16 value = 0;
                Byte[] bytes = new byte[] { addPadding[i], addPadding[i + 1] };
                value = BitConverter.ToUInt16(bytes, 0);
                // UInt16 addition wraps modulo 65536 in the default unchecked context rather than
                // throwing.
                sum += value;
            }
            return BitConverter.GetBytes(sum);
        }

        /// <summary>
        /// 替换原始报文数据的特殊数据
        /// </summary>
        /// <param name="rawBytes"></param>
        /// <returns></returns>
        public virtual byte[] ReplaceSpecialBytes(Byte[] rawBytes)
        {
            List<Byte> resultData = new List<byte>();
            // The first byte is copied as it is, so the 0xF5 marker stays the only unescaped 0xF5
            // in the output.
            resultData.Add(rawBytes[0]);

            for (int i = 1; i < rawBytes.Length; i++)
            {
                Byte nowByte = rawBytes[i];
                // Each 0xF5 becomes FA 05 and each 0xFA becomes FA 0A, so FA can then only start
                // an escape pair. For example, F5 12 F5 FA is sent as F5 12 FA 05 FA 0A.
                switch (nowByte)
                {
                    case 0xF5:
                        resultData.Add(0xFA);
                        resultData.Add(0x05);
                        break;
                    case 0xFA:
                        resultData.Add(0xFA);
                        resultData.Add(0x0A);
                        break;
                    default:
                        resultData.Add(nowByte);
                        break;
                }
            }

            return resultData.ToArray();
        }

        /// <summary>
        /// Undoes ReplaceSpecialBytes: FA 05 becomes F5 and FA 0A becomes FA, with i advanced past
        /// the consumed second byte.
        /// </summary>
        public virtual byte[] ConvertToRawData(Byte[] packageData)
        {
            List<Byte> rawData = new List<byte>();
            rawData.Add(packageData[0]);

            for (int i = 1; i < packageData.Length; i++)
            {
                Byte nowByte = packageData[i];
                // An FA that ends the array, or is followed by any other byte, is kept as a plain
                // FA.
                if (nowByte == 0xFA && i + 1 < packageData.Length)
                {
                    switch (packageData[i + 1])
                    {
                        case 0x05:
                            rawData.Add(0xF5);
                            i++;
                            break;
                        case 0x0A:
                            rawData.Add(0xFA);
                            i++;
                            break;
                        default:
                            rawData.Add(nowByte);
                            break;
                    }
                }
                else
                {
                    rawData.Add(nowByte);
                }
            }

            return rawData.ToArray();
        }

        public virtual IPackage ParsePackageFrom(byte[] packageData)
        {
            // Needs at least 15 bytes after unescaping, or the fixed indexes throw
            // IndexOutOfRangeException. The length bytes at 3 and 4 are not read; the size of Data
            // comes from the array length instead.
            Byte[] rawData = this.ConvertToRawData(packageData);

            this.BeginByte = rawData[0];
            // Each pair is reversed before BitConverter, mirroring the swap in GetRawData, so a
            // round trip gives back the same values.
            Byte[] checksumBytes = new Byte[2] { rawData[2], rawData[1] };
            this.ChecksumValue = BitConverter.ToUInt16(checksumBytes, 0);
            Byte[] bytes = new byte[2] { rawData[6], rawData[5] };
            this.SrcAddr = BitConverter.ToUInt16(bytes, 0);
            bytes = new byte[2] { rawData[8], rawData[7] };
            this.DestAddr = BitConverter.ToUInt16(bytes, 0);
            bytes = new byte[2] { rawData[10], rawData[9] };
            this.FlowNo = BitConverter.ToUInt16(bytes, 0);
            bytes = new byte[2] { rawData[12], rawData[11] };
            this.Command = BitConverter.ToUInt16(bytes, 0);
            this.ReqRes = rawData[13];
            this.Status = rawData[14];

            // Data is assigned only when bytes follow the header; every byte from index 15 to the
            // end goes into it.
            if (rawData.Length > 15)
            {
                this.Data = new byte[rawData.Length - 15];
                Array.Copy(rawData, 15, this.Data, 0, this.Data.Length);
            }

            return this;
        }

        /// <summary>
        /// Data is shown as space-separated hex pairs such as 0A 1B, or as the word null when it is
        /// absent or empty.
        /// </summary>
        public override string ToString()
        {
            string result = "Command:{0},SrcAddr:{1},DestAddr:{2},FlowNo:{3},Status:{4},ReqRes:{5},Data:{6}";
            return string.Format(result, this.Command, this.SrcAddr, this.DestAddr, this.FlowNo, this.Status, this.ReqRes,
                (this.Data != null && this.Data.Length > 0) ? BitConverter.ToString(this.Data).Replace("-", " ") : "null");
        }

        public virtual bool IsValid(byte[] packageData)
        {
            // The minimum of 15 is checked on the escaped input, before unescaping shortens it.
            if (packageData == null || packageData.Length < 15) return false;
            if (packageData[0] != 0xF5) return false;

            Byte[] rawData = this.ConvertToRawData(packageData);
            // The carried checksum is rebuilt with the same swapped byte order that
            // ParsePackageFrom uses.
            Byte[] bytes = new byte[2] { rawData[2], rawData[1] };
            UInt16 checksumValue = BitConverter.ToUInt16(bytes, 0);
            // The checksum is recomputed from index 3, the same range GetRawData sums over. The
            // received length bytes are included, as the card server's BytePack sums them.
            UInt16 caculateChecksumValue = BitConverter.ToUInt16(Checksum(rawData, 3), 0);

            return checksumValue == caculateChecksumValue;
        }

        #endregion
    }

    /// <summary>
    /// Builds a frame from another header object and a payload, with its own copies of the checksum
    /// and escaping logic.
    /// </summary>
    public class PackageBytePack
    {
        /// <summary>
        /// Read only by GenVerify, to turn two bytes into a ushort.
        /// </summary>
        private IByteConvert convert;

        public PackageBytePack()
        {
            this.convert = new ByteConvert();
        }

        /// <summary>
        /// 计算校验和
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns></returns>
        public UInt16 Checksum(Byte[] bytes, int startIndex)
        {
            // Same padded, wrapping 16-bit sum as PackageOneCardBase.Checksum, returned as a
            // UInt16 instead of as its bytes.
            Int32 length = (bytes.Length - startIndex) % 2 != 0 ? bytes.Length - startIndex + 1 : bytes.Length - startIndex;
            Byte[] addPadding = bytes;
            if (length != bytes.Length - startIndex || startIndex != 0)
            {
                addPadding = new Byte[length];
                Array.Copy(bytes, startIndex, addPadding, 0, bytes.Length - startIndex);
            }

            UInt16 sum = 0;
            for (int i = 0; i < length; i += 2)
            {
                UInt16 value = 0;
                Byte[] bt = new byte[] { addPadding[i], addPadding[i + 1] };
                value = BitConverter.ToUInt16(bt, 0);

                sum += value;
            }

            return sum;
        }

        /// <summary>
        /// Sums the whole array from index 0 in 16-bit words, padding an odd length with one zero
        /// byte. Each pair goes through convert.TwoByteToUshort, so its byte order follows that
        /// converter.
        /// </summary>
        private UInt16 GenVerify(Byte[] bytes)
        {
            Int32 length = bytes.Length;
            length = (length % 2) != 0 ? length + 1 : length;

            Byte[] addPadding = bytes;
            if (length != bytes.Length)
            {
                addPadding = new Byte[length];
                Array.Copy(bytes, 0, addPadding, 0, bytes.Length);
            }

            UInt16 sum = 0;
            for (int i = 0; i < length; i += 2)
            {
                UInt16 value = convert.TwoByteToUshort(new byte[] { addPadding[i], addPadding[i + 1] });

                sum += value;
            }

            return sum;
        }

        /// <summary>
        /// 替换报文数据中特殊的字符
        /// F5 FA
        /// </summary>
        /// <param name="rawBytes"></param>
        /// <returns></returns>
        protected Byte[] ChangeSpecialBytes(Byte[] rawBytes)
        {
            // Same escaping as ReplaceSpecialBytes: index 0 is kept, any later F5 becomes FA 05
            // and any FA becomes FA 0A.
            List<Byte> resultData = new List<byte>();
            resultData.Add(rawBytes[0]);

            for (int i = 1; i < rawBytes.Length; i++)
            {
                Byte nowByte = rawBytes[i];
                switch (nowByte)
                {
                    case 0xF5:
                        resultData.Add(0xFA);
                        resultData.Add(0x05);
                        break;
                    case 0xFA:
                        resultData.Add(0xFA);
                        resultData.Add(0x0A);
                        break;
                    default:
                        resultData.Add(nowByte);
                        break;
                }
            }

            return resultData.ToArray();
        }

        /// <summary>
        /// 获取报文数据
        /// </summary>
        /// <param name="dataHeader"></param>
        /// <param name="contentBytes"></param>
        /// <returns></returns>
        public Byte[] Pack(Package dataHeader, Byte[] contentBytes)
        {
            // Same header layout as GetRawData, but the two-byte fields are written in
            // BitConverter's machine order without swapping.
            List<Byte> resultData = new List<byte>();
            resultData.Add(0xF5); //包始标记 
            resultData.AddRange(BitConverter.GetBytes((UInt16)0));  //包检验
            resultData.AddRange(BitConverter.GetBytes((UInt16)0));  //包长度
            resultData.AddRange(BitConverter.GetBytes(dataHeader.SrcAddr));  //源地址
            resultData.AddRange(BitConverter.GetBytes(dataHeader.DestAddr));  //目的地址
            resultData.AddRange(BitConverter.GetBytes(dataHeader.FlowNo));  //流水号
            resultData.AddRange(BitConverter.GetBytes(dataHeader.Command));  //命令号
            resultData.Add(dataHeader.ReqRes); //命令请求应答
            resultData.Add(dataHeader.Status);  //状态   
            if (contentBytes != null && contentBytes.Length > 0) //叠加报文数据
                resultData.AddRange(contentBytes);

            //将校验加入报文数据
            Byte[] splitData = resultData.ToArray();
            // The checksum covers index 3 onward while the length bytes are still zero. It is then
            // stored low byte first on a little-endian machine.
            UInt16 checksum = this.Checksum(splitData, 3);
            splitData[1] = BitConverter.GetBytes(checksum)[0];
            splitData[2] = BitConverter.GetBytes(checksum)[1];

            //将报文数据长度加入报文数据
            UInt16 packageLen = (UInt16)(resultData.Count - 1);
            // The length counts every byte after the marker: a 15-byte header with 4 payload bytes
            // gives 19 bytes and a length of 18.
            splitData[3] = BitConverter.GetBytes(packageLen)[0];
            splitData[4] = BitConverter.GetBytes(packageLen)[1];

            // Escaping runs last, so the checksum and length describe the unescaped frame.
            return ChangeSpecialBytes(splitData);
        }

    }
}
