/*
 * Builds the fixed 12-byte frame for a notice board: 0x2F, 0x50, two address characters, the arrow
 * and color digits, five text bytes and 0x3E. Unlike ComPackage it carries no checksum. Text must
 * be set before Pack, which throws unless exactly five data bytes are present.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace TordeNia.CardSystem.Server.Com
{
    /// <summary>
    /// 下发到告示牌上的数据包
    /// </summary>
    public class LedPackage
    {
        public const byte PREFIX = 0x2F;
        public const byte START = 0x50;
        public const byte END = 0x3E;
        /// <summary>
        /// 数据部分
        /// </summary>
        protected virtual byte[] Data { get; set; }

        /// <summary>
        /// 地址 2个字节
        /// </summary>
        public ushort Addr { get; protected set; }

        /// <summary>
        /// 设置address参数,范围00-FF(0000-00FF)
        /// </summary>
        /// <param name="address"></param>
        public virtual void SetAddr(int address)
        {
            // 10 becomes "0A" and is stored as 0x3041.
            string addr = Convert.ToString(address, 16).ToUpper();
            addr = addr.PadLeft(2, '0');
            var bytes = Encoding.ASCII.GetBytes(addr);
            Addr = (ushort)((bytes[0] << 8) + bytes[1]);
        }
        /// <summary>
        /// 必须为5个ASCII码
        /// </summary>
        public string Text
        {
            set
            {
                // Null or empty becomes "00000". Longer text is cut to five characters. Shorter
                // text is kept as is and makes Pack throw.
                var str = string.IsNullOrEmpty(value) ? "00000" : value;
                if (value != null && value.Length > 5)
                    str = value.Substring(0, 5);
                // Encoding.Default can give more than one byte per character, so five characters
                // do not always give five bytes.
                byte[] bytes = Encoding.Default.GetBytes(str);
                var l = bytes.Length;
                Data = bytes;
            }
        }

        /// <summary>
        /// 颜色 0自动 1红 2绿 3橙
        /// </summary>
        public byte Color { get; set; }

        /// <summary>
        /// LED箭头指示方向 0 - 5 
        /// </summary>
        public byte Arrow { get; set; }

        public byte[] Pack()
        {
            var bs = new List<byte>();
            bs.Add(PREFIX);
            bs.Add(START);
            bs.Add((byte)(Addr >> 8));
            bs.Add((byte)(Addr & 0xFF));
            // Both values are sent as ASCII digits: Arrow 2 becomes 0x32, and Color 1 (red)
            // becomes 0x31.
            bs.Add((byte)(Arrow + 0x30));
            bs.Add((byte)(Color + 0x30));
            if (Data == null || Data.Length != 5)
                throw new Exception("显示长度必须为5");
            foreach (var b in Data)
            {
                bs.Add(b);
            }
            bs.Add(END);
            return bs.ToArray();
        }
    }
}
