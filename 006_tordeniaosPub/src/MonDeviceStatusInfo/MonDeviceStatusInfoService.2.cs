using System.Collections.Generic;
using System.ServiceModel;
using tordenia.os.Util;
using tordenia.os.Common;
using System.Data.Common;

namespace tordenia.os.Pub.MonDeviceStatusInfo
{
    /// <summary>
    /// Service side of the device status definitions. It has no [ServiceContract], so it is not
    /// exposed through WCF.
    /// </summary>
    public partial interface MonDeviceStatusInfoService
    {
    }
}
