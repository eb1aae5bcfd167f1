/*
 * Exposes a read-only total decoded from the whole reply payload by the inherited FourByteToUInt.
 */
using System;
using TordeNia.CardSystem.Server.Packages;

namespace NORLALIX.Packages
{
    public class X3210ResPackage : ResPackage
    {
        public X3210ResPackage() : base()
        {
        }

        /// <summary>
        /// 总数
        /// </summary>
        public UInt32 Total
        {
            get { return this.FourByteToUInt(Data); }
        }
    }
}
