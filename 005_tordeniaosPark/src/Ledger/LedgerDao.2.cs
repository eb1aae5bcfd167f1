using System.Collections.Generic;

namespace tordenia.os.Park.Ledger {
    /// <summary>
    /// 账本DAO接口
    /// </summary>
    public interface LedgerDao {
       
        /// <summary>
        /// Reads the ledger for one entry record, keyed by cardInID.
        /// </summary>
        LedgerModel GetLedger(long cardInID);
    }


    /// <summary>
    /// 账本DAO接口
    /// </summary>
    public interface LedgerLasterDao
    {

        /// <summary>
        /// Takes no arguments. It returns the whole LedgerLaster list.
        /// </summary>
        List<LedgerLasterModel> GetLedgerLasterList();
    }
}
