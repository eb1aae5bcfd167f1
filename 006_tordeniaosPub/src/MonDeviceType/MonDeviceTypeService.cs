using System.Collections.Generic;

namespace tordenia.os.Pub.MonDeviceType
{
    /// <summary>
    /// Not a WCF contract; it returns the full type list with no filter.
    /// </summary>
    public partial interface MonDeviceTypeService
    {
        List<MonDeviceTypeModel> GetMonDeviceTypeList();
    }
}
