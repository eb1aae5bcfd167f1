using System.Collections.Generic;

namespace tordenia.os.Pub.MonDeviceType
{
    /// <summary>
    /// Not a WCF contract; it returns the full type list with no filter.
    /// Service for monitored device types. It has no [ServiceContract], so it is not a WCF
    /// endpoint.
    /// </summary>
    public interface MonDeviceTypeService
    {
        List<MonDeviceTypeModel> GetMonDeviceTypeList();
    }
}
