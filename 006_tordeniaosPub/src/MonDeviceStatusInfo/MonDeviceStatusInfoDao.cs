using System.Collections.Generic;

namespace tordenia.os.Pub.MonDeviceStatusInfo
{
    /// <summary>
    /// The only member returns the whole status-info list, with no filter.
    /// </summary>
    public partial interface MonDeviceStatusInfoDao
    {
    }
}
