/*
 * Decodes a card-information reply by slicing the received Data buffer at fixed offsets. Byte 0 is
 * the physical type and bytes 1–8 the card number. Bytes 9–10 are packed bit fields, 11 is the
 * group, 12–13 and 19–20 are dates, 14–16 the password, 17–18 four door nibbles and 21–30 the
 * name. Every property is read-only and is recomputed on each get, so Data must hold at least 31
 * bytes before the later fields are read.
 */
using TordeNia.CardSystem.Server.Packages.Card;
using System;
using System.Text;

namespace TordeNia.CardSystem.Server.Packages
{
    public class X23C8ResPackage : ResPackage
    {
        public byte CardPhysicsType
        {
            get { return Data[0]; }
        }
        /// <summary>
        /// 物理卡号
        /// </summary>
        public string CardPhysicsNo
        {
            get
            {
                byte[] bytes = new byte[8];
                // Eight bytes from offset 1 become the hex text that BytesToHexString returns; a
                // Data shorter than 9 bytes makes Array.Copy throw.
                Array.Copy(Data, 1, bytes, 0, 8);
                return BytesToHexString(bytes);
            }
        }

        /// <summary>
        /// 卡片状态
        /// </summary>
        public int CardState
        {
            get
            {
                // State is the top two bits of byte 9 (0–3) and the function type is its low six
                // bits (0–63), so 0x95 gives state 2 and function 0x15.
                return Data[9] >> 6;
            }
        }
        /// <summary>
        /// 卡片功能类型
        /// </summary>
        public int CardFuncType
        {
            get
            {
                return Data[9] & 0x3F;
            }
        }
        /// <summary>
        /// 主从模式
        /// </summary>
        public int MasterSlave
        {
            get
            {
                // Byte 10 packs three fields: bit 7 is master/slave, bits 6–4 the card count (0–7)
                // and bit 3 the master flag, so 0xB8 decodes to 1, 3 and 1.
                return Data[10] >> 7;
            }
        }
        /// <summary>
        /// 成卡片数，主从模式下的
        /// </summary>
        public int CardCount
        {
            get
            {
                return (Data[10] & 0x70) >> 4;
            }
        }
        /// <summary>
        /// 是否为主卡，暂时不用
        /// </summary>
        public int IsMasterCard
        {
            get
            {
                return (Data[10] & 0x08) >> 3;
            }
        }
        /// <summary>
        /// 群组编号
        /// </summary>
        public int GroupID
        {
            get
            {
                return Convert.ToInt32(Data[11]);
            }
        }

        /// <summary>
        /// 过期时间
        /// </summary>
        public DateTime ExpireDate
        {
            get
            {
                byte[] bytes = new byte[2];
                Array.Copy(Data, 12, bytes, 0, 2);
                return TwoByteToDateTime(bytes);
            }

        }

        public string Password
        {
            get
            {
                byte[] bytes = new byte[3];
                // Three raw bytes are rendered as hex, so the password comes back as six hex
                // digits rather than as a number.
                Array.Copy(Data, 14, bytes, 0, 3);
                return BytesToHexString(bytes);
            }

        }
        public int AllowRightDoorNo1
        {
            get
            {
                // Bytes 17 and 18 each hold two door values, high nibble first, so every door
                // value lies in 0–15; 0x3A yields door 1 = 3 and door 2 = 10.
                return (Data[17] & 0xF0) >> 4;
            }
        }
        public int AllowRightDoorNo2
        {
            get
            {
                return Data[17] & 0xF;
            }
        }
        public int AllowRightDoorNo3
        {
            get
            {
                return (Data[18] & 0xF0) >> 4;
            }
        }

        public int AllowRightDoorNo4
        {
            get
            {
                return Data[18] & 0xF;
            }
        }
        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime EnableDate
        {
            get
            {
                byte[] bytes = new byte[2];
                Array.Copy(Data, 19, bytes, 0, 2);
                return TwoByteToDateTime(bytes);
            }
        }
        public string UserName
        {
            get
            {
                // Bytes 21 to 30 are decoded with the default code page, so the name is at most
                // 10 bytes and may end in null characters.
                byte[] bytes = new byte[10];
                Array.Copy(Data, 21, bytes, 0, 10);
                return Encoding.Default.GetString(bytes);
            }
        }
    }
}
