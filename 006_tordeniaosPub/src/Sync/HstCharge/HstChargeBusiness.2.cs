using tordenia.os.Util;

namespace tordenia.os.Pub.Sync.HstCharge
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Upload bookkeeping for charge records. Each failure is logged and counted as 0, so callers
    /// learn about errors only through a lower count.
    /// </summary>
    public partial class HstChargeBusiness : HstChargeService
    {

    }
}
