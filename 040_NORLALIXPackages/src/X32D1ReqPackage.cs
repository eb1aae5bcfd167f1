/*
 * Builds request 0x32D1 with a 2-byte payload: the group at byte 0 and the day at byte 1.
 */
using TordeNia.CardSystem.Server.Packages;

namespace NORLALIX.Packages
{
    public class X32D1ReqPackage : ReqPackage
    {
        public X32D1ReqPackage()
            : base()
        {
            this.Command = 0x32D1;
            this.ReqRes = 0x00;
            this.Data = new byte[2];
        }

        /// <summary>
        /// 组号
        /// </summary>
        public byte Group
        {
            get { return this.Data[0]; }
            set
            {
                // No range check is made; any byte value is stored.
                this.Data[0] = value;
            }
        }

        /// <summary>
        /// 天号
        /// </summary>
        public byte Day
        {
            get { return this.Data[1]; }
            set
            {
                // Also unchecked; the value is written as given.
                this.Data[1] = value;
            }
        }
    }
}
