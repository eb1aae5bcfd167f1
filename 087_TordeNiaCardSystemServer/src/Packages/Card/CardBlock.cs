/*
 * Gives named access to a 16-byte card block: the locator block packs a 4-bit floor, a locator
 * number, two 12-bit coordinates sharing byte 3, and an 11-byte area name in code page 936 into
 * it.
 */
using System;
using System.Text;

namespace TordeNia.CardSystem.Server.Packages.Card
{
    public abstract class Block
    {
        public byte[] Data
        {
            get;
            private set;
        }
        public Block()
        {
            this.Data = new byte[16];
        }
        /// <summary>
        /// Keeps the caller's array, not a copy, so later property writes change that array.
        /// </summary>
        public Block(byte[] data)
        {
            if (data.Length != 16)
                throw new ArgumentOutOfRangeException("数组长度必须等于16");
            this.Data = data;
        }
    }

    //人员卡定位信息块
    public class UserLocalizerCardBlock0 : Block
    {
        public UserLocalizerCardBlock0(byte[] data)
            : base(data)
        {
        }

        public byte Floor
        {
            get { return (byte)(Data[0] >> 4); }
            set
            {
                if (value > 15)
                    throw new Exception("参数超出范围(0-15)");
                Data[0] = Data[0].SetBitValue(value, 4, 4);
            }
        }

        public byte LocalizerNo
        {
            get { return Data[1]; }
            set { Data[1] = value; }
        }

        /// <summary>
        /// X is 12 bits: byte 2 holds the top eight and the high nibble of byte 3 the low four, so
        /// 0x123 is stored as 0x12 and nibble 3. Only 0–4095 survive a write.
        /// </summary>
        public int X
        {
            get { return (Data[2] << 4) + (Data[3] >> 4); }
            set
            {
                UInt16 d = (UInt16)value;
                byte x1 = (byte)(d >> 4);
                byte x2 = (byte)(d & 0xF);
                Data[2] = x1;
                Data[3] = Data[3].SetBitValue(x2, 4, 4);
            }
        }

        /// <summary>
        /// The low nibble of byte 3 gives the top four bits and byte 4 the rest, so 0xABC is stored
        /// as nibble 0xA and byte 0xBC.
        /// </summary>
        public int Y
        {
            get { return ((Data[3] & 0xF) << 8) + Data[4]; }
            set
            {
                UInt16 d = (UInt16)value;
                byte y1 = (byte)(d >> 8);
                byte y2 = (byte)(d & 0xFF);
                Data[3] = Data[3].SetBitValue(y1, 0, 4);
                Data[4] = y2;
            }
        }

        public string AreaName
        {
            get
            {
                byte[] nameBytes = new byte[11];
                Array.Copy(Data, 5, nameBytes, 0, 11);
                return Encoding.GetEncoding(936).GetString(nameBytes);
            }
            // Null or empty input leaves bytes 5–15 unchanged. Other text is cut at 11 bytes or
            // padded with 0x30, and the getter keeps that padding, so "AB" reads back as
            // "AB000000000".
            set
            {
                string v = value == null ? "" : value;
                byte[] tmp = Encoding.GetEncoding(936).GetBytes(v);
                if (tmp.Length == 0)
                    return;
                for (int i = 0; i < 11; i++)
                {
                    Data[i + 5] = i < tmp.Length ? tmp[i] : (byte)0x30;
                }
            }
        }
    }
}
