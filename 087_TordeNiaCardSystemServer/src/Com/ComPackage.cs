/*
 * Frames and parses the ASCII-style serial packets for the screens. Each frame is START, a
 * two-character address, one command byte, the data, a two-character XOR checksum, then 0x0D 0x0A.
 * Pack builds that frame from Addr, Command and Data. Create reverses it and returns null when the
 * ends or the checksum do not match. Addresses and checksums travel as uppercase hex digits in
 * ASCII, so helpers convert between a byte and its two characters. CardEventArgs, the payload of
 * card reader events, lives here too.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace TordeNia.CardSystem.Server.Com
{
    /// <summary>
    /// 下发到屏幕上的数据包
    /// </summary>
    public class ComPackage
    {
        public const byte START = 0x02;

        public const byte END = 0x0A;
        /// <summary>
        /// 结束前缀0x0D
        /// </summary>
        public const byte PREFIXEND = 0x0D;

        /// <summary>
        /// 数据部分
        /// </summary>
        protected virtual byte[] Data { get; set; }

        /// <summary>
        /// 地址 2个字节
        /// </summary>
        public ushort Addr { get; protected set; }

        /// <summary>
        /// 设置address参数,2个16进制字符组成的字符串
        /// </summary>
        /// <param name="addr"></param>
        public virtual void SetAddr(string addr)
        {
            // "1" is padded to "01", and the address is stored as the two ASCII codes, e.g. "1A"
            // gives 0x3141.
            addr = addr.PadLeft(2, '0');
            // Lowercase letters fail the pattern, so "1a" is rejected.
            Regex regex = new Regex(@"[0-9A-Z]{2}");
            if (!regex.IsMatch(addr))
            {
                throw new ArgumentException("参数必须是十六进制的字符,个数1-2个");
            }
            var bytes = Encoding.ASCII.GetBytes(addr);
            Addr = (ushort)((bytes[0] << 8) + bytes[1]);
        }
        /// <summary>
        /// 设置address参数,范围00-FF
        /// </summary>
        /// <param name="address"></param>
        public virtual void SetAddr(int address)
        {
            // 255 becomes "FF" and Addr 0x4646; 5 becomes "05" and Addr 0x3035.
            string addr = Convert.ToString(address, 16).ToUpper();
            addr = addr.PadLeft(2, '0');
            var bytes = Encoding.ASCII.GetBytes(addr);
            Addr = (ushort)((bytes[0] << 8) + bytes[1]);
        }
        /// <summary>
        /// 命令
        /// </summary>
        public byte Command { get; set; }

        public byte[] Pack()
        {
            var bs = new List<byte>();
            bs.Add(START);
            bs.Add((byte)(Addr >> 8));
            bs.Add((byte)(Addr & 0xFF));
            bs.Add(Command);
            foreach (var b in Data)
            {
                bs.Add(b);
            }
            // The checksum covers everything from START through the last data byte, the same span
            // Create checks.
            var cs = CheckSum(bs.ToArray());
            bs.Add(cs[0]);
            bs.Add(cs[1]);
            bs.Add(PREFIXEND);
            bs.Add(END);
            return bs.ToArray();
        }
        /// <summary>
        /// 计算校验码
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns></returns>
        protected static byte[] CheckSum(byte[] bytes)
        {
            // The result is the XOR of all bytes sent as two ASCII hex characters, e.g.
            // {0x02,0x30,0x31,0x54} XORs to 0x57 and returns {0x35,0x37}, which is "57".
            if (bytes == null || bytes.Length < 1) throw new Exception("参数错误");
            byte sum = bytes[0];
            for (int i = 1, size = bytes.Length; i < size; i++)
            {
                sum = (byte)(sum ^ bytes[i]);
            }
            return ByteToHex(sum);
        }

        /// <summary>
        /// 将字节(二进制)转换为2个16进制字符
        /// </summary>
        /// <param name="b"></param>
        /// <returns></returns>
        public static byte[] ByteToHex(byte b)
        {
            var bytes = new byte[2];
            // The high nibble comes first: 0x5A gives '5' and 'A', that is {0x35,0x41}.
            bytes[0] = (byte)Convert.ToString(b >> 4, 16).ToUpper()[0];
            bytes[1] = (byte)Convert.ToString(b & 0x0F, 16).ToUpper()[0];
            return bytes;
        }
        /// <summary>
        /// 16进制字符串转为字节 "35"-> {0x35}
        /// </summary>
        /// <param name="hex"></param>
        /// <returns></returns>
        protected byte[] HexStringToBytes(string hex)
        {
            // Each pair of characters is parsed as one hex byte, so "3031" gives {0x30,0x31}. An
            // odd length throws here before any parsing.
            if (hex.Length % 2 != 0) throw new ArgumentOutOfRangeException("参数必须是偶数字符个数");
            byte[] bytes = new byte[hex.Length / 2];
            for (int i = 0; i < hex.Length; i += 2)
            {
                string s = new string(new char[] { hex[i], hex[i + 1] });
                bytes[i / 2] = byte.Parse(s, System.Globalization.NumberStyles.AllowHexSpecifier);
            }
            return bytes;
        }
        /// <summary>
        /// 从字节数组解析数据包,校验失败返回null
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns></returns>
        public static ComPackage Create(byte[] bytes)
        {
            // The frame must start with 0x02 and end with 0x0D 0x0A; any other frame gives null.
            if (bytes[0] == START && bytes[bytes.Length - 1] == END
                && bytes[bytes.Length - 2] == PREFIXEND)
            {
                // The check covers all bytes except the two checksum characters and the 0x0D 0x0A
                // tail, mirroring Pack.
                var tmpBytes = new byte[bytes.Length - 4];
                Array.Copy(bytes, 0, tmpBytes, 0, tmpBytes.Length);
                byte[] checkSumBytes = new byte[2];
                Array.Copy(bytes, bytes.Length - 4, checkSumBytes, 0, checkSumBytes.Length);
                var checkSum = CheckSum(tmpBytes);
                if (checkSumBytes[0] != checkSum[0] || checkSumBytes[1] != checkSum[1])
                    return null;
                ComPackage p = new ComPackage();
                p.Addr = (ushort)((bytes[1] << 8) + bytes[2]);
                p.Command = bytes[3];
                // The eight framing bytes are dropped: START, two address bytes, the command, two
                // checksum bytes, 0x0D and 0x0A. A 12-byte frame therefore yields 4 data bytes.
                p.Data = new byte[bytes.Length - 8];
                Array.Copy(bytes, 4, p.Data, 0, p.Data.Length);
                return p;
            }
            return null;
        }
    }

    /// <summary>
    /// Carries the card number that CardReader.OnReceived passes to Received handlers.
    /// </summary>
    public class CardEventArgs : EventArgs
    {
        public string CardNo { get; private set; }

        public CardEventArgs(string cardno)
        {
            CardNo = cardno;
        }
    }
}
