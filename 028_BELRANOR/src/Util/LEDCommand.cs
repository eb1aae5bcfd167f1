/*
 * Builds text-framed command frames for an LED display. Each builder writes 0x02, the screen
 * address as two ASCII hex characters, a one-byte command code, the command's fields, then an XOR
 * checksum of everything so far as two hex characters and a closing CR LF. Most byte values are
 * sent as the text BitConverter.ToString produces, so 0x1F goes as the characters 1F. The display
 * and move-out modes go as raw bytes and the message as GB2312 bytes. The instance GetCommand_
 * methods pass the object's properties to the matching static builder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace BELRANOR.Util
{
    /// <summary>
    /// Each value equals the command byte written by the matching builder below.
    /// </summary>
    public enum LEDCommandType
    {
        CorrectDateTime = 0x43,
        FixInfoWithTime = 0x46,
        TempInfo = 0x54,
        ClearTempInfo = 0x63,
        FixInfoWithoutTime = 0x66,
    }

    public class LEDCommand
    {
        public LEDCommandType CmdType { get; set; }

        /// <summary>
        /// 修正的时间
        /// </summary>
        public DateTime CorrectDateTime { get; set; }

        #region 显示屏编号地址
        /// <summary>
        /// Passed as the address by every GetCommand_ method and sent as two hex characters.
        /// </summary>
        public byte addr { get; set; }
        #endregion

        #region 显示方式
        /// <summary>
        /// 显示方式
        /// </summary>
        public byte displayMode { get; set; }
        #endregion

        #region 曝出方式
        /// <summary>
        /// 曝出方式
        /// </summary>
        public byte moveoutMode { get; set; }
        #endregion

        #region 停留时间
        /// <summary>
        /// 停留时间
        /// </summary>
        public byte stayTime { get; set; }
        #endregion

        #region 曝出速度
        /// <summary>
        /// 曝出速度
        /// </summary>
        public byte speed { get; set; }
        #endregion

        #region 显示的消息
        /// <summary>
        /// 显示的消息
        /// </summary>
        public string message { get; set; }
        #endregion

        /// <summary>
        /// XORs 16-bit words read in machine order from startIndex; when length is odd, the last
        /// byte is paired with a zero. On a little-endian machine, 01 02 03 gives 0x0201 ^ 0x0003 =
        /// 0x0202. The first word is read before the loop, so a length below 2 still reads two
        /// bytes.
        /// </summary>
        public static Byte[] Checksum(Byte[] data, int startIndex, int length)
        {
            UInt16 value = BitConverter.ToUInt16(data, startIndex);
            for (int i = startIndex + 2; i < startIndex + length; i += 2)
            {
                // Only the final byte of an odd length takes this branch; otherwise ToUInt16 would
                // read one byte past the range.
                if (length % 2 != 0 && i == startIndex + length - 1)
                {
                    value = (UInt16)(value ^ BitConverter.ToUInt16(new Byte[] { data[i], 0 }, 0));
                }
                else
                {
                    value = (UInt16)(value ^ BitConverter.ToUInt16(data, i));
                }
            }

            return BitConverter.GetBytes(value);
        }

        /// <summary>
        /// 下载临时信息
        /// </summary>
        /// <param name="addr"></param>
        /// <param name="displayMode"></param>
        /// <param name="moveoutMode"></param>
        /// <param name="stayTime"></param>
        /// <param name="speed"></param>
        /// <param name="message"></param>
        public static Byte[] Command_DownloadTempInfo(
            Byte addr,
            Byte displayMode,
            Byte moveoutMode,
            Byte stayTime,
            Byte speed,
            String message
            )
        {
            // Frame start byte; ChecksumByte below includes it in the XOR.
            List<Byte> commandBuffer = new List<Byte>();
            commandBuffer.Add(0x02);
            // BitConverter.ToString of one byte gives two uppercase hex digits, so address 31
            // becomes 1F and is sent as the ASCII bytes 0x31 0x46.
            commandBuffer.AddRange(Encoding.ASCII.GetBytes(BitConverter.ToString(new Byte[] { addr })));
            commandBuffer.Add(0X54);
            // The two mode bytes go as raw values, unlike stayTime and speed, which follow as hex
            // text.
            commandBuffer.Add(displayMode);
            commandBuffer.Add(moveoutMode);
            commandBuffer.AddRange(Encoding.ASCII.GetBytes(BitConverter.ToString(new Byte[] { stayTime })));
            commandBuffer.AddRange(Encoding.ASCII.GetBytes(BitConverter.ToString(new Byte[] { speed })));
            // A null or empty message adds no bytes, so the frame carries the header fields only.
            if (!String.IsNullOrEmpty(message))
            {
                // Encoding.GetEncoding needs the GB2312 code page at run time. On .NET Core and
                // later, the code-pages encoding provider must be registered first or this call
                // throws.
                var encoding = Encoding.GetEncoding("gb2312");
                commandBuffer.AddRange(encoding.GetBytes(message));
            }

            // The XOR covers every byte already in the buffer, from 0x02 through the message, and
            // is then appended as two hex characters.
            Byte checksum = ChecksumByte(commandBuffer.ToArray(), 0, commandBuffer.Count);
            commandBuffer.AddRange(Encoding.ASCII.GetBytes(BitConverter.ToString(new Byte[] { checksum })));

            // CR LF ends each frame.
            commandBuffer.AddRange(new Byte[] { 0x0d, 0x0a });

            return commandBuffer.ToArray();
        }

        /// <summary>
        /// Instance form of Command_DownloadTempInfo, using this object's properties.
        /// </summary>
        public Byte[] GetCommand_DownloadTempInfo()
        {
            return Command_DownloadTempInfo(addr, displayMode, moveoutMode, stayTime, speed, message);
        }

        /// <summary>
        /// 下载带时间的固定信息
        /// </summary>
        /// <param name="addr"></param>
        /// <param name="displayMode"></param>
        /// <param name="moveoutMode"></param>
        /// <param name="stayTime"></param>
        /// <param name="speed"></param>
        /// <param name="message"></param>
        public static Byte[] Command_DownloadFixInfoWithTime(
            Byte addr,
            Byte displayMode,
            Byte moveoutMode,
            Byte stayTime,
            Byte speed,
            String message
            )
        {
            // Same frame as Command_DownloadTempInfo, differing only in the command byte 0x46.
            List<Byte> commandBuffer = new List<Byte>();
            commandBuffer.Add(0x02);
            commandBuffer.AddRange(Encoding.ASCII.GetBytes(BitConverter.ToString(new Byte[] { addr })));
            commandBuffer.Add(0X46);
            commandBuffer.Add(displayMode);
            commandBuffer.Add(moveoutMode);
            commandBuffer.AddRange(Encoding.ASCII.GetBytes(BitConverter.ToString(new Byte[] { stayTime })));
            commandBuffer.AddRange(Encoding.ASCII.GetBytes(BitConverter.ToString(new Byte[] { speed })));
            if (!String.IsNullOrEmpty(message))
            {
                var encoding = Encoding.GetEncoding("gb2312");
                commandBuffer.AddRange(encoding.GetBytes(message));
            }

            Byte checksum = ChecksumByte(commandBuffer.ToArray(), 0, commandBuffer.Count);
            commandBuffer.AddRange(Encoding.ASCII.GetBytes(BitConverter.ToString(new Byte[] { checksum })));

            commandBuffer.AddRange(new Byte[] { 0x0d, 0x0a });

            return commandBuffer.ToArray();
        }

        public Byte[] GetCommand_DownloadFixInfoWithTime()
        {
            return Command_DownloadFixInfoWithTime(addr, displayMode, moveoutMode, stayTime, speed, message);
        }

        /// <summary>
        /// 下载不带时间的固定信息
        /// </summary>
        /// <param name="addr"></param>
        /// <param name="displayMode"></param>
        /// <param name="moveoutMode"></param>
        /// <param name="stayTime"></param>
        /// <param name="speed"></param>
        /// <param name="message"></param>
        public static Byte[] Command_DownloadFixInfoWithoutTime(
            Byte addr,
            Byte displayMode,
            Byte moveoutMode,
            Byte stayTime,
            Byte speed,
            String message
            )
        {
            // Same frame again, with command byte 0x66.
            List<Byte> commandBuffer = new List<Byte>();
            commandBuffer.Add(0x02);
            commandBuffer.AddRange(Encoding.ASCII.GetBytes(BitConverter.ToString(new Byte[] { addr })));
            commandBuffer.Add(0X66);
            commandBuffer.Add(displayMode);
            commandBuffer.Add(moveoutMode);
            commandBuffer.AddRange(Encoding.ASCII.GetBytes(BitConverter.ToString(new Byte[] { stayTime })));
            commandBuffer.AddRange(Encoding.ASCII.GetBytes(BitConverter.ToString(new Byte[] { speed })));
            if (!String.IsNullOrEmpty(message))
            {
                var encoding = Encoding.GetEncoding("gb2312");
                commandBuffer.AddRange(encoding.GetBytes(message));
            }

            Byte checksum = ChecksumByte(commandBuffer.ToArray(), 0, commandBuffer.Count);
            commandBuffer.AddRange(Encoding.ASCII.GetBytes(BitConverter.ToString(new Byte[] { checksum })));

            commandBuffer.AddRange(new Byte[] { 0x0d, 0x0a });

            return commandBuffer.ToArray();
        }

        public Byte[] GetCommand_DownloadFixInfoWithoutTime()
        {
            return Command_DownloadFixInfoWithoutTime(addr, displayMode, moveoutMode, stayTime, speed, message);
        }


        /// <summary>
        /// A shorter frame: the address and command byte 0x63, then the five ASCII characters UUUUU
        /// in place of the mode, time, speed and message fields.
        /// </summary>
        public static byte[] Command_ClearTempInfo(Byte addr)
        {
            List<Byte> commandBuffer = new List<Byte>();
            commandBuffer.Add(0x02);
            commandBuffer.AddRange(Encoding.ASCII.GetBytes(BitConverter.ToString(new Byte[] { addr })));
            commandBuffer.Add(0X63);
            commandBuffer.AddRange(Encoding.ASCII.GetBytes("UUUUU"));

            Byte checksum = ChecksumByte(commandBuffer.ToArray(), 0, commandBuffer.Count);
            commandBuffer.AddRange(Encoding.ASCII.GetBytes(BitConverter.ToString(new Byte[] { checksum })));

            commandBuffer.AddRange(new Byte[] { 0x0d, 0x0a });

            return commandBuffer.ToArray();
        }

        public byte[] GetCommand_ClearTempInfo()
        {
            return Command_ClearTempInfo(addr);
        }

        /// <summary>
        /// Each date and time part is sent as the hex text of its value, not as decimal digits.
        /// </summary>
        public static Byte[] Command_CorrectDateTime(Byte addr, DateTime dtTime)
        {
            List<Byte> commandBuffer = new List<Byte>();
            commandBuffer.Add(0x02);
            commandBuffer.AddRange(Encoding.ASCII.GetBytes(BitConverter.ToString(new Byte[] { addr })));
            commandBuffer.Add(0X43);

            // Year % 100 is formatted to two digits and parsed back by Convert.ToByte, giving the
            // same number from 0 to 99. For example, 7 becomes "07", then byte 7, which is sent as
            // 07.
            string year = (dtTime.Year % 100).ToString("00");
            commandBuffer.AddRange(Encoding.ASCII.GetBytes(BitConverter.ToString(new Byte[] { Convert.ToByte(year) })));

            // A minute value of 30 is byte 0x1E and goes out as the characters 1E; a value of 59
            // gives 3B.
            commandBuffer.AddRange(Encoding.ASCII.GetBytes(BitConverter.ToString(new Byte[] { Convert.ToByte(dtTime.Month) })));
            commandBuffer.AddRange(Encoding.ASCII.GetBytes(BitConverter.ToString(new Byte[] { Convert.ToByte(dtTime.Day) })));
            commandBuffer.AddRange(Encoding.ASCII.GetBytes(BitConverter.ToString(new Byte[] { Convert.ToByte(dtTime.Hour) })));
            commandBuffer.AddRange(Encoding.ASCII.GetBytes(BitConverter.ToString(new Byte[] { Convert.ToByte(dtTime.Minute) })));
            commandBuffer.AddRange(Encoding.ASCII.GetBytes(BitConverter.ToString(new Byte[] { Convert.ToByte(dtTime.Second) })));

            // The checksum and trailer are added the same way as in the other builders.
            Byte checksum = ChecksumByte(commandBuffer.ToArray(), 0, commandBuffer.Count);
            commandBuffer.AddRange(Encoding.ASCII.GetBytes(BitConverter.ToString(new Byte[] { checksum })));

            commandBuffer.AddRange(new Byte[] { 0x0d, 0x0a });

            return commandBuffer.ToArray();
        }

        public byte[] GetCommand_CorrectDateTime()
        {
            return Command_CorrectDateTime(addr, this.CorrectDateTime);
        }

        /// <summary>
        /// 计算各个命令的异或值
        /// </summary>
        /// <param name="data"></param>
        /// <param name="startIndex"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        public static Byte ChecksumByte(Byte[] data, int startIndex, int length)
        {
            // XORs length bytes starting at startIndex; the first byte seeds the result, so a
            // length of 0 or 1 returns data[startIndex]. For example, 02 31 46 gives 0x02 ^ 0x31 =
            // 0x33, then 0x33 ^ 0x46 = 0x75, which is sent as 75.
            Byte checksum = data[startIndex];
            for (int i = startIndex + 1; i < startIndex + length; i++)
            {
                checksum ^= data[i];
            }
            return checksum;
        }
    }
}
