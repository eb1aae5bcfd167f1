/*
 * Request for command 0x1203 whose 12-byte payload holds three 4-byte fields, each filled from a
 * hex string by ByteConvert.HexStringToBuffer. The physical address sits at bytes 0–3, the logical
 * address at 4–7 and the remote port at 8–11.
 */
using System;

namespace TordeNia.CardSystem.Server.Packages
{
    public class X1203ReqPackage : ReqPackage
    {
        public X1203ReqPackage()
            : base()
        {
            this.Data = new byte[12];
            this.Command = 0x1203;
            this.ReqRes = 0;
        }

        /// <summary>
        /// 物理地址,4字节hex
        /// </summary>
        public string PhysicalAddr
        {
            set
            {
                // Strings shorter than 8 characters are left-padded with zeros, so "1A2B" becomes
                // "00001A2B" before conversion.
                if (value.Length < 8)
                {
                    value = value.PadLeft(8, '0');
                }
                byte[] data = ByteConvert.HexStringToBuffer(value);

                Array.Copy(data, 0, this.Data, 0, 4);
            }
        }

        /// <summary>
        /// 逻辑地址,4字节hex
        /// </summary>
        public string LogicalAddr
        {
            set
            {
                if (value.Length < 8)
                {
                    value = value.PadLeft(8, '0');
                }
                byte[] data = ByteConvert.HexStringToBuffer(value);

                Array.Copy(data, 0, this.Data, 4, 4);
            }
        }

        /// <summary>
        /// 接口字节(对应服务器端口),4字节hex
        /// </summary>
        public string RemotePort
        {
            set
            {
                // RemotePort gets no padding; Array.Copy throws unless the converted buffer has at
                // least 4 bytes.
                byte[] data = ByteConvert.HexStringToBuffer(value);

                Array.Copy(data, 0, this.Data, 8, 4);
            }
        }
    }
}
