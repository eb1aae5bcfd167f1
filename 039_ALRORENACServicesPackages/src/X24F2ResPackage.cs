// Written for the build: response 0x24F2 (elevator card record), read by ALROREN.AC.Monitor's X24F2ElevProcess
// for CardID, CardMaterial and OpenMode. Held nowhere in the tree; laid out as the 0x2282 card record
// (open mode at byte 4, card material at 5, 8-byte card number from 6).
using System;
using System.Linq;
using TordeNia.CardSystem.Server.Packages;

namespace ALROREN.AC.Services.Packages
{
    public class X24F2ResPackage : ResPackage
    {
        /// <summary>
        /// 开门方式
        /// </summary>
        public Byte OpenMode
        {
            get { return this.Data[4]; }
        }

        /// <summary>
        /// 卡片物理类型
        /// </summary>
        public Byte CardMaterial
        {
            get { return this.Data[5]; }
        }

        /// <summary>
        /// 卡片物理编号（8 个零字节为无卡号）
        /// </summary>
        public String CardID
        {
            get
            {
                var b = new Byte[8];
                Array.Copy(this.Data, 6, b, 0, b.Length);
                if (b.All(i => i == 0))
                {
                    return string.Empty;
                }
                return BytesToHexString(b);
            }
        }
    }
}
