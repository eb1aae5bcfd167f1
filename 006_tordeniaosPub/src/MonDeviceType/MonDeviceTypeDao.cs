using System.Collections.Generic;

namespace tordenia.os.Pub.MonDeviceType
{
    /// <summary>
    /// The only member returns the whole device-type list, with no filter.
    /// Data-access contract for monitored device types.
    /// </summary>
    public interface MonDeviceTypeDao
    {
        List<MonDeviceTypeModel> GetMonDeviceTypeList();
    }
}
