/*
 * Pairs a request with no payload with a 15-byte response holding one record: channel, open type,
 * number type, an 8-byte card or plate number rendered as hex, and a timestamp.
 */
using System;

namespace TordeNia.CardSystem.Server.Packages
{
    public class X21D1ReqPackage : ReqPackage
    {
        public X21D1ReqPackage()
        {
            ReqRes = 0;
            Command = 0x21D1;
        }
    }

    public class X21D1ResPackage : ResPackage
    {

        public X21D1ResPackage()
        {
            Data = new byte[15];
        }

        /// <summary>
        /// 通道号
        /// </summary>
        public byte DoorNo
        {
            get
            {
                return Data[0];
            }

        }

        /// <summary>
        /// 本地写卡
        /// 临时读卡
        /// </summary>
        public byte OpenType
        {
            get
            {
                return Data[1];
            }
        }

        /// <summary>
        /// 0x31以物理卡号方式开闸
        /// 0x32以虚拟卡号方式开闸
        /// </summary>
        public byte CardPhysicsType
        {
            get
            {
                return Data[2];
            }
        }

        /// <summary>
        /// 序列号 车牌号 16位十六进制
        /// </summary>
        public string CardPhysicsNo
        {
            get
            {
                byte[] bty = new byte[8];
                // Bytes 3 to 10 are copied into a separate array before being passed to
                // BytesToHexString.
                System.Array.Copy(Data, 3, bty, 0, 8);
                return BytesToHexString(bty);
            }
        }

        /// <summary>
        /// 时间
        /// </summary>
        /// <returns></returns>
        public DateTime Time
        {
            get
            {
                // Bytes 11 to 14 form a big-endian count of seconds from the 1970 epoch, so
                // 0x00,0x00,0x0E,0x10 is 3600, one hour after it. The sum is an int, so a first
                // byte of 0x80 or more gives a negative count and a time before the epoch.
                int value = Data[11] << 24;
                value += Data[12] << 16;
                value += Data[13] << 8;
                value += Data[14];
                // Seconds times 10,000,000 gives ticks; the resulting DateTime has Unspecified
                // kind.
                var time = new DateTime(1970, 1, 1) + new TimeSpan(value * 10000000L);
                return time;
            }
        }
    }
}
