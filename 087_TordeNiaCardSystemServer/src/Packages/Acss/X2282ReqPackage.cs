/*
 * Builds request 0x2282 with a nine-byte body: byte 0 holds the card material, and bytes 1 to 8
 * hold the card ID converted from hex text.
 */
using System;

namespace TordeNia.CardSystem.Server.Packages.Acss
{ 
    /// <summary>
    /// ID卡物理信息
    /// </summary>
    public class X2282ReqPackage : ReqPackage
    {
        /// <summary>
        /// 构造
        /// </summary>
        public X2282ReqPackage()
        {
            this.Status = 0x00; 
            this.ReqRes=0x02; 
            this.Command=0x2282; 
            this.Data = new Byte[9];
        }

        public Byte CardMaterial
        { 
            set 
            {
                this.Data[0] = value;
            }
        }

        public String CardID
        { 
            set 
            {
                var b = HexStringToBytes(value);
                // More than 8 converted bytes make Array.Copy throw ArgumentException, while fewer
                // leave the remaining bytes as they were.
                Array.Copy(b, 0, this.Data, 1, b.Length);
            }
        }  
    }
}
