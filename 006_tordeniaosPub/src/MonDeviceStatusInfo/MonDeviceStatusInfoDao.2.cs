using tordenia.os.Pub;
using System.Collections.Generic;
using System.ServiceModel;
using tordenia.os.Util;
using tordenia.os.Common;
using System.Data.Common;

namespace tordenia.os.Pub.MonDeviceStatusInfo
{
    /// <summary>
    /// Data-access contract for device status definitions.
    /// </summary>
    public partial interface MonDeviceStatusInfoDao
    {
    }
}
