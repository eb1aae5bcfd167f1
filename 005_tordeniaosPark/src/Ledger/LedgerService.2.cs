using System.Collections.Generic;
using System.ServiceModel;

namespace tordenia.os.Park.Ledger {
    public partial interface LedgerService {
    }
}
