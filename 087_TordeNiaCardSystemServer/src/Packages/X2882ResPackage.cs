/*
 * Reads byte 0 as the physical card type and bytes 1–8 as a hex card number; the empty constructor
 * leaves Data to be filled elsewhere before either property is read.
 */
using System;

namespace TordeNia.CardSystem.Server.Packages
{
    public class X2882ResPackage : ResPackage
    {

        public X2882ResPackage()
        {
        }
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
