using System.Collections.Generic;
using tordenia.os.Util;

namespace tordenia.os.Park.Ledger
{
    /// <summary>
    /// 台账接口
    /// </summary>
    public partial interface LedgerLasterDao
    {
        /// <summary>
        /// 获取总台账信息列表
        /// </summary>
        List<LedgerLasterModel> GetLedgerLasterList();
    }
}
