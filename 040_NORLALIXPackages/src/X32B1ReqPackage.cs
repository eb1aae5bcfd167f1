/*
 * Builds request 0x32B1 with a 2-byte payload: the driver board number at byte 0 and the reset
 * type at byte 1.
 */
using TordeNia.CardSystem.Server.Packages;

namespace NORLALIX.Packages
{
    /// <summary>
    /// 清除输入比率请求包
    /// </summary>
    public class X32B1ReqPackage : ReqPackage
    {
        public X32B1ReqPackage()
            : base()
        {
            this.Command = 0x32B1;
            this.ReqRes = 0x00;
            this.Data = new byte[2];
        }

        public int DriverBoardNo
        {
            get { return this.Data[0]; }
            set
            {
                this.Data[0] = (byte)value;
            }
        }

        public int ResetType
        {
            get { return this.Data[1]; }
            set
            {
                // Both setters cast the int to byte and keep only its low 8 bits, so 257 is stored
                // as 1.
                this.Data[1] = (byte)value;
            }
        }
    }
}
