/*
 * Builds the command 0x24A7 request with a four-byte payload. The count setter fills bytes 0–1 and
 * the group ID setter fills bytes 2–3, each through UShortToTwoByte.
 */
using TordeNia.CardSystem.Server.Packages;

namespace ALROREN.AC.Services.Packages
{
    /// <summary>
    /// 删除梯控权限组
    /// </summary>
        public class X24A7ReqPackage : ReqPackage
    {
        public X24A7ReqPackage()
        {
            this.Command = 0x24A7;
            this.ReqRes = 0x00;
            // The array holds exactly one count and one ID, and the two setters write disjoint
            // bytes, so they can be called in either order.
            this.Data = new byte[4];
        }
        /// <summary>
        /// 权限组数量
        /// </summary>
        public ushort NumNo
        {
            set
            {
                byte[] bytes = new byte[2];

                bytes = UShortToTwoByte(value);

                Data[0] = bytes[0];
                Data[1] = bytes[1];
            }
        }
        /// <summary>
        /// 梯控权限组ID
        /// </summary>
        public ushort GrantID
        {
            set
            {
                byte[] bytes = new byte[2];

                bytes = UShortToTwoByte(value);

                Data[2] = bytes[0];
                Data[3] = bytes[1];
            }
        }
    }
}
