using tordenia.os.Util;

namespace tordenia.os.Park.Ledger
{
    /// <summary>
    /// 台账接口
    /// 账本DAO接口
    /// </summary>
    public interface LedgerDao
    {
        /// <summary>
        /// 获取台账信息
        /// </summary>
        /// <param name="cardInID">入场编号</param>
        LedgerModel GetLedger(long cardInID);
    }
}
