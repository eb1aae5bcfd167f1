using System;
using System.Text;

namespace BELRANOR.Util.Elev
{
    /// <summary>
    /// 东大天迅体系电梯命令实体类
    /// </summary>
    public class ElevPackageRendania : ElevPackage
    {
        /// <summary>
        /// 功能码（第一个字节）
        /// </summary>
        public string FunctionCode
        {
            get
            {
                if (CommandBytes != null && CommandBytes.Length >= 2)
                {
                    // The function code is the single ASCII character right after the 0x02 start
                    // byte.
                    return Encoding.ASCII.GetString(this.CommandBytes, 1, 1);
                }

                return "";
            }
        }

        /// <summary>
        /// 包格式是否合法
        /// </summary>
        public override bool IsValid
        {
            get
            {
                // The shortest frame is five bytes: the start byte, one body byte, two checksum
                // characters and the end byte.
                if (CommandBytes == null || CommandBytes.Length < 5)
                {
                    return false;
                }

                if (CommandBytes[0] != 0x02 || CommandBytes[CommandBytes.Length - 1] != 0x03)
                {
                    return false;
                }

                // The checksum covers index 1 up to the two hex characters before 0x03. For
                // example, a 7-byte frame sums indexes 1 to 3.
                var checksum = ElevCommandRendania.Checksum(CommandBytes, 1, CommandBytes.Length - 4);
                // The checksum is sent as two ASCII hex digits. A non-hex pair makes
                // the frame invalid.
                byte checksumPackage;
                try
                {
                    checksumPackage = Convert.ToByte(Encoding.ASCII.GetString(CommandBytes, CommandBytes.Length - 3, 2), 16);
                }
                catch (FormatException)
                {
                    return false;
                }
                catch (ArgumentException)
                {
                    // A '-' in the pair ("-1") is refused this way rather than as a format error.
                    return false;
                }

                if (checksum != checksumPackage)
                {
                    return false;
                }

                return true;
            }
        }

        public ElevPackageRendania() { }

        /// <summary>
        /// 根据字节数组创建命令包
        /// </summary>
        /// <param name="cmdData">命令字节数据</param>
        public ElevPackageRendania(byte[] cmdData) : this()
        {
            this.CommandBytes = cmdData;
        }
    }
}
