/*
 * Builds the command 0x1233 request with a fixed three-byte payload. Its write-only properties
 * store the floor number at index 0, the relate time at 1 and the relate type at 2, and any byte
 * left unset stays zero.
 */
using TordeNia.CardSystem.Server.Packages;

namespace ALROREN.AC.Services.Packages
{
    /// <summary>
    /// 设置梯控脱机模式
    /// </summary>
    public class X1233ReqPackage : ReqPackage
    {
        public X1233ReqPackage()
        {
            this.Command = 0x1233;
            this.ReqRes = 0x00;
            this.Data = new byte[3];
        }
        /// <summary>
        /// 楼层号
        /// </summary>
        public byte FloorNo1
        {
            set { Data[0] = value; }
        }
        /// <summary>
        /// 关联时间
        /// </summary>
        public byte RelateTime
        {
            set { Data[1] = value; }
        }
        /// <summary>
        /// 关联类型
        /// </summary>
        public byte RelateType
        {
            set { Data[2] = value; }
        }
    }
}
