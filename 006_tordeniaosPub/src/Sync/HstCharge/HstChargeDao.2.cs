using System.Collections.Generic;
using System.ServiceModel;
using tordenia.os.Util;

namespace tordenia.os.Pub.Sync.HstCharge
{
    /// <summary>
    /// Data-access contract for charge records. A success call saves the charge row and removes its
    /// pending entry. The His variants do the same for the history set.
    /// </summary>
    public partial interface HstChargeDao
    {
    }
}
