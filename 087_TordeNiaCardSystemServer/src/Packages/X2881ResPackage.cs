/*
 * Reads a card-search reply: byte 0 is the physical type, and bytes 1–8 are returned as hex text
 * by BytesToHexString, so Data needs at least 9 bytes.
 */
using System;

namespace TordeNia.CardSystem.Server.Packages
{
    public class X2881ResPackage : ResPackage
    {

        public byte CardPhysicsType
        {
            get { return Data[0]; }
        }
        /// <summary>
        /// 物理卡号
        /// </summary>
        public string CardPhysicsNo
        {
            get
            {
                byte[] cardid = new byte[8];
                Array.Copy(Data, 1, cardid, 0, 8);
                return BytesToHexString(cardid);
            }
        }
    }
}
