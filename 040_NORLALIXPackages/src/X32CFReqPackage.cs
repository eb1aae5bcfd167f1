/*
 * Builds request 0x32CF, whose one-byte payload picks a holiday entry by its number.
 */
using TordeNia.CardSystem.Server.Packages;

namespace NORLALIX.Packages
{
    public class X32CFReqPackage : ReqPackage
    {
        public X32CFReqPackage()
            : base()
        {
            this.Command = 0x32CF;
            this.ReqRes = 0x00;
            this.Data = new byte[1];
        }

        /// <summary>
        /// 节假日编号(0-19)
        /// </summary>
        public byte No
        {
            get { return this.Data[0]; }
            // The 0-19 range in the summary is not checked, so any byte value is stored.
            set { this.Data[0] = value; }
        }
    }
}
