/*
 * Reads and writes a full flag held in byte 0 of the reply payload.
 */
using TordeNia.CardSystem.Server.Packages;

namespace NORLALIX.Packages
{
    public class X320DResPackage : ResPackage
    {
        public X320DResPackage() : base()
        {
        }

        /// <summary>
        /// 是否已满
        /// </summary>
        public bool IsFull
        {
            // Only 0x01 counts as full; any other byte reads false.
            get { return this.Data[0] == 0x01; }
            set { this.Data[0] = (byte)(value ? 0x01 : 0x00); }
        }
    }
}
