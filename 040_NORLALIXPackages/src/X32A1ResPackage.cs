/*
 * Reads a version reply as two 20-byte text fields at offsets 0 and 20 of Data, decoded and then
 * trimmed of surrounding whitespace.
 */
namespace NORLALIX.Packages {
    using TordeNia.CardSystem.Server.Packages;

    /// <summary>查询控制器版本返回</summary>
    public class X32A1ResPackage : ResPackage {
        /// <summary>实例化</summary>
        public X32A1ResPackage() {
        }

        /// <summary>版本1（数数位卡）20字节</summary>
        public string Version1 {
            get {
                // Encoding.Default depends on the runtime and system, so the same bytes may decode
                // differently on different machines.
                return System.Text.Encoding.Default.GetString(this.Data, 0, 20).Trim();
            }
        }

        /// <summary>版本2（数显桩卡）20字节</summary>
        public string Version2 {
            get {
                return System.Text.Encoding.Default.GetString(this.Data, 20, 20).Trim();
            }
        }
    }
}
