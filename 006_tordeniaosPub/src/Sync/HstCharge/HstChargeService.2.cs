using System.Collections.Generic;
using System.ServiceModel;
using tordenia.os.Util;

namespace tordenia.os.Pub.Sync.HstCharge
{
    public partial interface HstChargeService
    {
    }
}
