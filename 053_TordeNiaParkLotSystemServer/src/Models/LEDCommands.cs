/*
 * Builds byte frames for an addressed LED display and computes XOR checksums over byte ranges.
 * Each static Command_ method assembles a frame in a List<byte>: a leading byte 2, the address as
 * two ASCII hex digits, a one-byte command code, that command's fields, a checksum over everything
 * added so far, and the trailing bytes 13 and 10. Each instance GetCommand_ method passes the
 * current property values to the matching static builder, so callers set addr, the display fields,
 * message or CorrectDateTime before calling it. The builders use the one-byte ChecksumByte, while
 * Checksum is a separate 16-bit word variant.
 */
using System;
using BELRANOR.Util;

using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace TordeNia.ParkLotSystem.Server.Models
{
    public class LEDCommands
    {
        private LEDCommandType _cmdType;

        /// <summary>
        /// Only GetCommand_CorrectDateTime reads this value; the display builders do not take it.
        /// </summary>
        private DateTime _correctDateTime;

        /// <summary>
        /// Device address placed in every frame as two uppercase hex characters, so 0x1A goes out
        /// as the ASCII bytes of "1A".
        /// </summary>
        private byte _addr;

        /// <summary>
        /// Written into the frame as a single raw byte, like moveoutMode, while stayTime and speed
        /// are sent as two ASCII hex characters.
        /// </summary>
        private byte _displayMode;

        private byte _moveoutMode;

        private byte _stayTime;

        private byte _speed;

        /// <summary>
        /// Display text, encoded as gb2312 by the builders and left out of the frame entirely when
        /// null or empty.
        /// </summary>
        private string _message;

        public LEDCommandType CmdType
        {
            get
            {
                return this._cmdType;
            }
            set
            {
                this._cmdType = value;
            }
        }
        public DateTime CorrectDateTime
        {
            get
            {
                return this._correctDateTime;
            }
            set
            {
                this._correctDateTime = value;
            }
        }
        public byte addr
        {
            get
            {
                return this._addr;
            }
            set
            {
                this._addr = value;
            }
        }
        public byte displayMode
        {
            get
            {
                return this._displayMode;
            }
            set
            {
                this._displayMode = value;
            }
        }
        public byte moveoutMode
        {
            get
            {
                return this._moveoutMode;
            }
            set
            {
                this._moveoutMode = value;
            }
        }
        public byte stayTime
        {
            get
            {
                return this._stayTime;
            }
            set
            {
                this._stayTime = value;
            }
        }
        public byte speed
        {
            get
            {
                return this._speed;
            }
            set
            {
                this._speed = value;
            }
        }
        public string message
        {
            get
            {
                return this._message;
            }
            set
            {
                this._message = value;
            }
        }
        /// <summary>
        /// XORs the range as 16-bit words read with BitConverter, so byte order follows the machine
        /// (little-endian on common hardware). For an odd length the last byte is paired with 0:
        /// for bytes 0x01 0x02 0x03 the words are 0x0201 and 0x0003, the XOR is 0x0202, and the
        /// result is {0x02, 0x02}. The first word is always read from startIndex and startIndex+1,
        /// so at least two readable bytes are needed there.
        /// </summary>
        public static byte[] Checksum(byte[] data, int startIndex, int length)
        {
            ushort checksum = BitConverter.ToUInt16(data, startIndex);
            for (int i = startIndex + 2; i < startIndex + length; i += 2)
            {
                // Only the final index of an odd-length range reaches this branch; padding it with
                // a zero byte keeps the read inside the range.
                if (length % 2 != 0 && i == startIndex + length - 1)
                {
                    checksum ^= BitConverter.ToUInt16(new byte[]
                    {
                        data[i],
                        0
                    }, 0);
                }
                else
                {
                    checksum ^= BitConverter.ToUInt16(data, i);
                }
            }
            return BitConverter.GetBytes(checksum);
        }
        /// <summary>
        /// Frame layout: 2, address hex, command byte 84, displayMode, moveoutMode, stayTime hex,
        /// speed hex, optional gb2312 message, two checksum hex characters, 13, 10. The two FixInfo
        /// builders below share this layout and differ only in the command byte.
        /// </summary>
        public static byte[] Command_DownloadTempInfo(byte addr, byte displayMode, byte moveoutMode, byte stayTime, byte speed, string message)
        {
            List<byte> list = new List<byte>();
            list.Add(2);
            // BitConverter.ToString on a single byte yields exactly two uppercase hex digits with
            // no dash, so 5 becomes "05".
            list.AddRange(Encoding.ASCII.GetBytes(BitConverter.ToString(new byte[]
            {
                addr
            })));
            list.Add(84);
            list.Add(displayMode);
            list.Add(moveoutMode);
            list.AddRange(Encoding.ASCII.GetBytes(BitConverter.ToString(new byte[]
            {
                stayTime
            })));
            list.AddRange(Encoding.ASCII.GetBytes(BitConverter.ToString(new byte[]
            {
                speed
            })));
            if (!string.IsNullOrEmpty(message))
            {
                Encoding encoding = Encoding.GetEncoding("gb2312");
                list.AddRange(encoding.GetBytes(message));
            }
            // The checksum covers every byte added so far, including the leading 2 and the message
            // bytes, so it must be computed before the checksum characters and terminator are
            // appended.
            byte checksum = LEDCommands.ChecksumByte(list.ToArray(), 0, list.Count);
            // {0:X} drops a leading zero, so 0x0A formats as "A"; the padding below turns it into
            // "0A" so exactly two characters are sent.
            string checksumHex = string.Format("{0:X}", checksum);
            if (checksumHex.Length < 2)
            {
                checksumHex = "0" + checksumHex;
            }
            list.AddRange(Encoding.ASCII.GetBytes(checksumHex.Substring(0, 1)));
            list.AddRange(Encoding.ASCII.GetBytes(checksumHex.Substring(1, 1)));
            // The frame ends with bytes 13 and 10 after the checksum.
            list.AddRange(new byte[]
            {
                13,
                10
            });
            return list.ToArray();
        }
        /// <summary>
        /// Builds the frame from the current properties; a null or empty message gives a frame with
        /// no text section.
        /// </summary>
        public byte[] GetCommand_DownloadTempInfo()
        {
            return LEDCommands.Command_DownloadTempInfo(this.addr, this.displayMode, this.moveoutMode, this.stayTime, this.speed, this.message);
        }
        /// <summary>
        /// Same layout as Command_DownloadTempInfo, with command byte 70.
        /// </summary>
        public static byte[] Command_DownloadFixInfoWithTime(byte addr, byte displayMode, byte moveoutMode, byte stayTime, byte speed, string message)
        {
            List<byte> list = new List<byte>();
            list.Add(2);
            list.AddRange(Encoding.ASCII.GetBytes(BitConverter.ToString(new byte[]
            {
                addr
            })));
            list.Add(70);
            list.Add(displayMode);
            list.Add(moveoutMode);
            list.AddRange(Encoding.ASCII.GetBytes(BitConverter.ToString(new byte[]
            {
                stayTime
            })));
            list.AddRange(Encoding.ASCII.GetBytes(BitConverter.ToString(new byte[]
            {
                speed
            })));
            if (!string.IsNullOrEmpty(message))
            {
                Encoding encoding = Encoding.GetEncoding("gb2312");
                list.AddRange(encoding.GetBytes(message));
            }
            byte checksum = LEDCommands.ChecksumByte(list.ToArray(), 0, list.Count);
            string checksumHex = string.Format("{0:X}", checksum);
            if (checksumHex.Length < 2)
            {
                checksumHex = "0" + checksumHex;
            }
            list.AddRange(Encoding.ASCII.GetBytes(checksumHex.Substring(0, 1)));
            list.AddRange(Encoding.ASCII.GetBytes(checksumHex.Substring(1, 1)));
            list.AddRange(new byte[]
            {
                13,
                10
            });
            return list.ToArray();
        }
        public byte[] GetCommand_DownloadFixInfoWithTime()
        {
            return LEDCommands.Command_DownloadFixInfoWithTime(this.addr, this.displayMode, this.moveoutMode, this.stayTime, this.speed, this.message);
        }
        /// <summary>
        /// Same layout as Command_DownloadTempInfo, with command byte 102.
        /// </summary>
        public static byte[] Command_DownloadFixInfoWithoutTime(byte addr, byte displayMode, byte moveoutMode, byte stayTime, byte speed, string message)
        {
            List<byte> list = new List<byte>();
            list.Add(2);
            list.AddRange(Encoding.ASCII.GetBytes(BitConverter.ToString(new byte[]
            {
                addr
            })));
            list.Add(102);
            list.Add(displayMode);
            list.Add(moveoutMode);
            list.AddRange(Encoding.ASCII.GetBytes(BitConverter.ToString(new byte[]
            {
                stayTime
            })));
            list.AddRange(Encoding.ASCII.GetBytes(BitConverter.ToString(new byte[]
            {
                speed
            })));
            if (!string.IsNullOrEmpty(message))
            {
                Encoding encoding = Encoding.GetEncoding("gb2312");
                list.AddRange(encoding.GetBytes(message));
            }
            byte checksum = LEDCommands.ChecksumByte(list.ToArray(), 0, list.Count);
            string checksumHex = string.Format("{0:X}", checksum);
            if (checksumHex.Length < 2)
            {
                checksumHex = "0" + checksumHex;
            }
            list.AddRange(Encoding.ASCII.GetBytes(checksumHex.Substring(0, 1)));
            list.AddRange(Encoding.ASCII.GetBytes(checksumHex.Substring(1, 1)));
            list.AddRange(new byte[]
            {
                13,
                10
            });
            return list.ToArray();
        }
        public byte[] GetCommand_DownloadFixInfoWithoutTime()
        {
            return LEDCommands.Command_DownloadFixInfoWithoutTime(this.addr, this.displayMode, this.moveoutMode, this.stayTime, this.speed, this.message);
        }
        /// <summary>
        /// Carries no display fields: address, command byte 99 and a fixed five-character ASCII
        /// field, followed by the checksum and terminator.
        /// </summary>
        public static byte[] Command_ClearTempInfo(byte addr)
        {
            List<byte> list = new List<byte>();
            list.Add(2);
            list.AddRange(Encoding.ASCII.GetBytes(BitConverter.ToString(new byte[]
            {
                addr
            })));
            list.Add(99);
            list.AddRange(Encoding.ASCII.GetBytes("UUUUU"));
            byte checksum = LEDCommands.ChecksumByte(list.ToArray(), 0, list.Count);
            // BitConverter.ToString already pads to two digits, so this produces the same two
            // characters as the string.Format path in the display builders.
            list.AddRange(Encoding.ASCII.GetBytes(BitConverter.ToString(new byte[]
            {
                checksum
            })));
            list.AddRange(new byte[]
            {
                13,
                10
            });
            return list.ToArray();
        }
        public byte[] GetCommand_ClearTempInfo()
        {
            return LEDCommands.Command_ClearTempInfo(this.addr);
        }
        /// <summary>
        /// Each date part is sent as the two hex digits of its numeric value, not as decimal
        /// digits: 2024-12-05 13:07:09 sends year 24 as "18", month 12 as "0C", day 5 as "05", hour
        /// 13 as "0D", minute 7 as "07" and second 9 as "09".
        /// </summary>
        public static byte[] Command_CorrectDateTime(byte addr, DateTime dtTime)
        {
            List<byte> list = new List<byte>();
            list.Add(2);
            list.AddRange(Encoding.ASCII.GetBytes(BitConverter.ToString(new byte[]
            {
                addr
            })));
            list.Add(67);
            // Taking the year modulo 100 keeps it between 0 and 99, so Convert.ToByte cannot
            // overflow; the round trip through a string gives back the same number.
            string yearText = (dtTime.Year % 100).ToString();
            list.AddRange(Encoding.ASCII.GetBytes(BitConverter.ToString(new byte[]
            {
                Convert.ToByte(yearText)
            })));
            list.AddRange(Encoding.ASCII.GetBytes(BitConverter.ToString(new byte[]
            {
                Convert.ToByte(dtTime.Month)
            })));
            list.AddRange(Encoding.ASCII.GetBytes(BitConverter.ToString(new byte[]
            {
                Convert.ToByte(dtTime.Day)
            })));
            list.AddRange(Encoding.ASCII.GetBytes(BitConverter.ToString(new byte[]
            {
                Convert.ToByte(dtTime.Hour)
            })));
            list.AddRange(Encoding.ASCII.GetBytes(BitConverter.ToString(new byte[]
            {
                Convert.ToByte(dtTime.Minute)
            })));
            list.AddRange(Encoding.ASCII.GetBytes(BitConverter.ToString(new byte[]
            {
                Convert.ToByte(dtTime.Second)
            })));
            byte checksum = LEDCommands.ChecksumByte(list.ToArray(), 0, list.Count);
            list.AddRange(Encoding.ASCII.GetBytes(BitConverter.ToString(new byte[]
            {
                checksum
            })));
            list.AddRange(new byte[]
            {
                13,
                10
            });
            return list.ToArray();
        }
        public byte[] GetCommand_CorrectDateTime()
        {
            return LEDCommands.Command_CorrectDateTime(this.addr, this.CorrectDateTime);
        }
        /// <summary>
        /// XORs every byte in the range into one byte: for 0x02, 0x31, 0x41 the steps are
        /// 0x02^0x31=0x33, then 0x33^0x41=0x72. The first byte is read before the loop, and the
        /// builders always pass a frame that already holds at least the leading 2.
        /// </summary>
        public static byte ChecksumByte(byte[] data, int startIndex, int length)
        {
            byte checksum = data[startIndex];
            for (int i = startIndex + 1; i < startIndex + length; i++)
            {
                checksum ^= data[i];
            }
            return checksum;
        }
    }
}
