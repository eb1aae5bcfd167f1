using System.Collections.Generic;
using System.ServiceModel;

namespace tordenia.os.Park.Ledger {
    /// <summary>
    /// WCF contract for ledger reads. Both members are exposed.
    /// </summary>
    [ServiceContract]
    public interface LedgerService {

        /// <summary>
        /// Returns the full list, with no filter.
        /// </summary>
        [OperationContract]
        List<LedgerLasterModel> GetLedgerLasterList();
        /// <summary>
        /// Same cardInID key as LedgerDao.GetLedger.
        /// </summary>
        [OperationContract]
        LedgerModel GetLedger(long cardInID);
    }
}
