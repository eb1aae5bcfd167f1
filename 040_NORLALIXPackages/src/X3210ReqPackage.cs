/*
 * Builds the command 0x3210 controller work-status query, which carries no data bytes.
 */
namespace NORLALIX.Packages {
    using TordeNia.CardSystem.Server.Packages;

    /// <summary>控制器工作状态查询</summary>
    public class X3210ReqPackage : ReqPackage {
        /// <summary>实例化</summary>
        public X3210ReqPackage() {
            this.Command = 0x3210;
            this.ReqRes = 0x00;
            // A zero-length array rather than null gives an empty payload.
            this.Data = new byte[0];
        }
    }
}
