using tordenia.os.Pub;
using System.Collections.Generic;
using System.ServiceModel;
using tordenia.os.Util;
using tordenia.os.Common;
using System.Data.Common;

namespace tordenia.os.Pub.MonDeviceType
{
    /// <summary>
    /// Data-access contract for monitored device types.
    /// </summary>
    public partial interface MonDeviceTypeDao
    {
    }
}
