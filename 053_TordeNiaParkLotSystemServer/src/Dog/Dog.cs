/*
 * Reads a fixed-layout string from a hardware key through the ATLComLib CSoftDog COM object and
 * cuts fields out of it at fixed offsets: an expiry date, two one-character flags, two
 * 12-character passwords and a remaining-hours counter. Create reads the string and rejects
 * anything shorter than 90 characters, which covers every offset used here. RemainHours parses its
 * four hex characters once and caches the result. DecreaseHours lowers that cached count and
 * writes it back at offset 86. Refresh writes a whole hex-encoded image to the key at offset 0.
 */
using System;

namespace TordeNia.ParkLotSystem.Server.Dog
{
    public class Dog
    {
        /// <summary>
        /// Raw string read from the key. Every property slices it by position, so it must hold at
        /// least 90 characters, as Create checks. It is public, and the cached hours do not follow
        /// if it is replaced.
        /// </summary>
        public string Data;

        /// <summary>
        /// -1 means the hours have not been parsed yet. A parsed value is a two-byte number from 0
        /// to 65535, so it can never equal this mark.
        /// </summary>
        private int _remainHours = -1;

        public DateTime ExpireDate
        {
            get
            {
                // Characters 32 to 39 hold four year digits, two month digits and two day digits.
                // They are joined with dashes so Convert.ToDateTime can parse them, and it throws
                // if they do not form a valid date.
                return Convert.ToDateTime((Data.Substring(32, 4) + "-" + Data.Substring(36, 2) + "-" +
                                           Data.Substring(38, 2)).ToString());
            }
        }

        public int RemainHours
        {
            get
            {
                // The four hex characters at 86 to 89 are two big-endian bytes. For example,
                // "01F4" gives 0x01 and 0xF4, and 0x01*256+0xF4 = 500.
                if (_remainHours == -1)
                {
                    try
                    {
                        string s = Data.Substring(86, 4);
                        byte[] bs = HexStringToBytes(s);
                        _remainHours = TwoByteToUShort(bs);
                    }
                    catch
                    {
                        // Any failure, such as a non-hex character or a short string, is turned
                        // into this one generic exception.
                        throw new Exception("加密狗信息错误");
                    }
                }
                return _remainHours;
            }
            private set { _remainHours = value; }
        }

        public void DecreaseHours()
        {
            // Nothing happens when the count is 0 or equals 65535, the largest two-byte value.
            // Otherwise the cache drops by one and is written to the key at once, so a failed
            // write throws after the cached value has already changed.
            if (RemainHours != 65535 && RemainHours > 0)
            {
                RemainHours = RemainHours - 1;
                WriteRemainHours();
            }
        }

        /// <summary>
        /// Protected, so instances come from Create, which checks the length, or from subclasses.
        /// </summary>
        protected Dog(string data)
        {
            Data = data;
        }

        public static Dog Create()
        {
            string s = Read();
            // 90 is where the hours field ends (86 + 4), the furthest point any property reads.
            if(string.IsNullOrEmpty(s) || s.Length < 90) 
                throw new Exception("加密狗数据错误");
            return new Dog(s);
        }

        public string AllowBlank
        {
            get { return Data.Substring(4, 1); }
        }

        public string AllowUser
        {
            get { return Data.Substring(5, 1); }
        }

        public string InitPsw
        {
            get { return Data.Substring(7, 12); }
        }

        public string UserPsw
        {
            get { return Data.Substring(19, 12); }
        }

        public static string Read()
        {
            // A new COM object is made on each call. An empty result throws rather than being
            // returned.
            ATLComLib.CSoftDog dog = new ATLComLib.CSoftDog();
            string dataRead = null;
            dog.ReadString(ref dataRead);
            if (string.IsNullOrEmpty(dataRead)) throw new Exception("读加密狗失败");
            return dataRead;
        }

        public void Refresh(string dog)
        {
            // Decodes each pair of hex digits into one byte. For example, "4142" gives 0x41 and
            // 0x42, which is ASCII "AB". That text is then written at offset 0. Data and the
            // cached hours on this object are not updated afterwards.
            if (dog.Length % 2 != 0)
                throw new Exception("升级文件损坏");
            byte[] bs = new byte[dog.Length / 2];

            for (int i = 0; i < dog.Length; i += 2)
            {
                string ss = new string(new char[] { dog[i], dog[i + 1] });
                // byte.Parse throws FormatException on a pair that is not hex. ASCII decoding
                // turns bytes above 0x7F into '?'.
                byte b = byte.Parse(ss, System.Globalization.NumberStyles.AllowHexSpecifier);
                bs[i / 2] = b;
            }

            string convertValue = System.Text.Encoding.ASCII.GetString(bs);
            ATLComLib.CSoftDog d = new ATLComLib.CSoftDog();
            int writeReturn = 0;
            d.WriteString(convertValue, 0, ref writeReturn);
            // Any nonzero writeReturn from the COM call is treated as failure.
            if (writeReturn != 0) throw new Exception("升级失败");
        }

        private bool WriteRemainHours()
        {
            ATLComLib.CSoftDog dog = new ATLComLib.CSoftDog();
            int writeReturn = 0;
            // The count here is between 0 and 65535, so the cast does not wrap. For example, 499
            // becomes the bytes 0x01 and 0xF3, then "01f3".
            byte[] bs16 = UShortToTwoByte((ushort)RemainHours);
            string s = BytesToHexString(bs16);
            // Overwrites only the four characters at offset 86, the same slice that RemainHours
            // reads.
            dog.WriteString(s, 86, ref writeReturn);
            if (writeReturn != 0) throw new Exception("写加密狗失败");
            // Only reached when the write succeeded, so the method returns true whenever it
            // returns at all.
            return writeReturn == 0;
        }

        protected byte[] HexStringToBytes(string hex)
        {
            // An odd length throws before any parsing. Both upper- and lowercase hex digits are
            // accepted.
            if (hex.Length % 2 != 0)
                throw new ArgumentOutOfRangeException("argument hex must be even");

            byte[] bs = new byte[hex.Length / 2];

            for (int i = 0; i < hex.Length; i += 2)
            {
                string ss = new string(new char[] { hex[i], hex[i + 1] });
                byte b = byte.Parse(ss, System.Globalization.NumberStyles.AllowHexSpecifier);
                bs[i / 2] = b;
            }
            return bs;
        }

        protected string BytesToHexString(byte[] bytes)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            foreach (var b in bytes)
            {
                // Convert.ToString(b, 16) gives lowercase digits with no padding, so a single
                // digit gets a leading zero to keep two characters per byte. For example, 0x0A
                // gives "0a".
                var tmp = System.Convert.ToString(b, 16);
                if (tmp.Length == 1)
                {
                    tmp = "0" + tmp;
                }
                sb.Append(tmp);
            }
            return sb.ToString();
        }

        protected byte[] UShortToTwoByte(UInt16 arg)
        {
            // High byte first, matching TwoByteToUShort. For example, 500 gives {0x01, 0xF4}.
            return new[] { (byte)((arg & 0xFF00) >> 8), (byte)(arg & 0xFF) };
        }

        protected UInt16 TwoByteToUShort(byte[] twoBytes)
        {
            UInt16 num = 0;
            // Exactly two bytes are required. RemainHours always passes two, because it decodes
            // four hex characters.
            if (twoBytes == null || twoBytes.Length != 2)
                throw new ArgumentException();
            num = (UInt16)((twoBytes[0] << 8) + twoBytes[1]);
            return num;
        }
    }
}
