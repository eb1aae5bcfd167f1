using System.Collections.Generic;

namespace tordenia.os.Pub.MonDeviceStatusInfo
{
    /// <summary>
    /// Not a WCF contract; it returns the full list with no filter.
    /// Service side of the device status definitions. It has no [ServiceContract], so it is not
    /// exposed through WCF.
    /// </summary>
    public interface MonDeviceStatusInfoService
    {
        List<MonDeviceStatusInfoModel> GetMonDeviceStatusInfoList();
    }
}
