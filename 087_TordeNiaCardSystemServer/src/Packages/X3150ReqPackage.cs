/*
 * Builds a two-byte command 0x3150 request with the reader type in byte 0 and the station number
 * in byte 1. Both are stored as given with no range check, and each is zero if unset.
 */
namespace TordeNia.CardSystem.Server.Packages
{
    /// <summary>
    /// 搜索读卡器
    /// 超级终端-搜索读卡器
    /// </summary>
    public class X3150ReqPackage : ReqPackage
    {
        public X3150ReqPackage()
        {
            Command = 0x3150;
            ReqRes = 0;
            Data = new byte[2];
        }
        /// <summary>
        /// 读卡器类型
        /// 0：510
        /// 1：310
        /// 2：500
        /// 3：600
        /// 4：608
        /// </summary>
        public byte CardReaderType
        {
            set { Data[0] = value; }
        }
        /// <summary>
        /// IC卡站号
        /// </summary>
        public byte ICSect
        {
            set { Data[1] = value; }
        }
    }
}
