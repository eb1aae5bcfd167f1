using System.Collections.Generic;
using tordenia.os.Util;

namespace tordenia.os.Park.Ledger
{
    /// <summary>
    /// 台账接口
    /// 账本DAO接口
    /// </summary>
    public interface LedgerLasterDao
    {
        /// <summary>
        /// 获取总台账信息列表
        /// </summary>
        List<LedgerLasterModel> GetLedgerLasterList();
    }
}
