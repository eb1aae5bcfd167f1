/*
 * Decodes a fixed 200-byte QR-code message: byte 0 identifies the reader, and bytes 1 to 199 carry
 * ASCII text.
 */
using System;
using System.Text;

namespace TordeNia.CardSystem.Server.Packages
{
    /// <summary>
    /// 获取二维码信息
    /// </summary>
    public class X2281ResPackage : ReqPackage
    {
        /// <summary>
        /// 初始化默认包
        /// </summary>
        public X2281ResPackage()
        {
            Status = 0x00;
            ReqRes = 0x01;
            Command = 0x2281;
            Data = new byte[200];//返回固定长度200
        }

        public byte ReaderNo
        {
            get
            {
                return Data[0];
            }
        }

        /// <summary>
        /// 二维码数据字符串
        /// </summary>
        public string QRCodeData
        {
            get
            {
                // All 199 bytes are decoded and the text is cut at the first NUL, so "AB\0…" gives
                // "AB". With no NUL, all 199 characters are returned, and bytes above 0x7F decode
                // as '?'.
                string str = Encoding.ASCII.GetString(Data, 1, Data.Length - 1);
                int offset = str.IndexOf('\0', 0);
                return offset == -1 ? str : str.Substring(0, offset);
            }
        }
    }
}
