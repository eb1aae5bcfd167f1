using System.Collections.Generic;

namespace tordenia.os.Pub.MonDeviceStatusInfo
{
    /// <summary>
    /// The only member returns the whole status-info list, with no filter.
    /// Data-access contract for device status definitions.
    /// </summary>
    public partial interface MonDeviceStatusInfoDao
    {
    }
}
