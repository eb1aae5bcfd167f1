using System.Collections.Generic;

namespace tordenia.os.Park.Ledger {
    /// <summary>
    /// 账本DAO接口
    /// </summary>
    public partial interface LedgerDao {
    }


    /// <summary>
    /// 账本DAO接口
    /// </summary>
    public partial interface LedgerLasterDao
    {
    }
}
