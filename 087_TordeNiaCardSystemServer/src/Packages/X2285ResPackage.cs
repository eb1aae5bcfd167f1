/*
 * Decodes a 23-byte message: channel in byte 0, an ASCII ID number in bytes 1 to 18, and a
 * seconds-based timestamp in bytes 19 to 22.
 */
using System;
namespace TordeNia.CardSystem.Server.Packages
{
    /// <summary>
    /// 接收身份证
    /// </summary>
    public class X2285ResPackage : ReqPackage
    {
        /// <summary>
        /// 初始化默认包
        /// </summary>
        public X2285ResPackage()
        {
            Status = 0x00;
            ReqRes = 0x01;
            Command = 0x2285;
            Data = new byte[23];
        }

        public byte ChannelNo
        {
            get
            {
                return Data[0];
            }
        }

        /// <summary>
        /// 身份证号
        /// </summary>
        public string IDCardNo
        {
            get
            {
                // Exactly 18 bytes are read and the text stops at the first NUL, so a shorter
                // number padded with zero bytes comes back without them.
                string str = System.Text.Encoding.ASCII.GetString(Data, 1, 18);
                int offset = str.IndexOf('\0', 0);
                return offset == -1 ? str : str.Substring(0, offset);
            }
        }


        public DateTime Time
        {
            get
            { 
                // The bytes are passed in reverse order, so on a little-endian machine byte 19 is
                // the most significant. For example, 0x00,0x00,0x00,0x3C is 60 seconds after the
                // 1970 epoch.
                int value = System.BitConverter.ToInt32(new byte[] { Data[22], Data[21], Data[20], Data[19] }, 0);
                return new System.DateTime(1970, 1, 1).AddSeconds(value);
            }
        }

        
    }
}
