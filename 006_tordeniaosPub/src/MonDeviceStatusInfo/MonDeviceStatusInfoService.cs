using System.Collections.Generic;

namespace tordenia.os.Pub.MonDeviceStatusInfo
{
    /// <summary>
    /// Not a WCF contract; it returns the full list with no filter.
    /// </summary>
    public partial interface MonDeviceStatusInfoService
    {
        List<MonDeviceStatusInfoModel> GetMonDeviceStatusInfoList();
    }
}
