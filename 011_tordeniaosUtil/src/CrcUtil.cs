/*
 * Computes a 16-bit CRC over a range of bytes with a right-shifting loop, starting from 0xFFFF
 * with no final XOR. Crc16 always starts at index 0, and CheckCrc16 compares the value for any
 * range against an expected checksum.
 */
namespace tordenia.os.Util
{
    /// <summary>
    /// 报文校验码：CRC-16 (多项式 0xA001 反序，初值 0xFFFF)
    /// </summary>
    public class CrcUtil
    {
        public static ushort Crc16(byte[] data, int length)
        {
            return Crc16(data, 0, length);
        }

        public static bool CheckCrc16(byte[] data, int start, int length, ushort crc)
        {
            return Crc16(data, start, length) == crc;
        }

        private static ushort Crc16(byte[] data, int start, int length)
        {
            ushort crc = 0xFFFF;
            // Reads data[start] through data[start+length-1], so a range past the array throws. A
            // length of 0 returns 0xFFFF.
            for (int i = start; i < start + length; i++)
            {
                crc ^= data[i];
                for (int bit = 0; bit < 8; bit++)
                {
                    crc = (crc & 1) != 0 ? (ushort)((crc >> 1) ^ 0xA001) : (ushort)(crc >> 1);
                }
            }
            return crc;
        }
    }
}
