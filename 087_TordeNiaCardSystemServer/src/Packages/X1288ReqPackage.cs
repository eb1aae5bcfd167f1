/*
 * Request for command 0x1288, addressed from 0xFEFE to 0x0001, with a 14-byte payload preset to
 * 0xFF. AMBlank sits at byte 0, APInitPsw at bytes 1–6, AUserPsw at byte 7 and APUserPsw at bytes
 * 8–13.
 */
using System;

namespace TordeNia.CardSystem.Server.Packages
{
    public class X1288ReqPackage : ReqPackage
    {
        public X1288ReqPackage()
        {
            int flagLength = 14;
            this.Data = new byte[flagLength];

            for (int i = 0; i < flagLength; i++)
            {
                this.Data[i] = 0xFF;
            }

            this.Command = 0x1288;
            this.ReqRes = 0;
            this.SrcAddr = 0xFEFE;
            this.DestAddr = 0x0001;
        }

        public byte AMBlank { set { this.Data[0] = value; } }

        /// <summary>
        /// Both hex-string setters copy exactly 6 bytes: any extra bytes are ignored, and a shorter
        /// buffer makes Array.Copy throw.
        /// </summary>
        public string APInitPsw
        { set { byte[] bs = ByteConvert.HexStringToBuffer(value); Array.Copy(bs, 0, this.Data, 1, 6); } }

        public byte AUserPsw { set { this.Data[7] = value; } }

        public string APUserPsw
        { set { byte[] bs = ByteConvert.HexStringToBuffer(value); Array.Copy(bs, 0, this.Data, 8, 6); } }
    }
}
