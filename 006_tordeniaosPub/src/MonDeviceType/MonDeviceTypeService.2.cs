using System.Collections.Generic;
using System.ServiceModel;
using tordenia.os.Util;
using tordenia.os.Common;
using System.Data.Common;

namespace tordenia.os.Pub.MonDeviceType
{
    /// <summary>
    /// Service for monitored device types. It has no [ServiceContract], so it is not a WCF
    /// endpoint.
    /// </summary>
    public partial interface MonDeviceTypeService
    {
    }
}
