using System;
using System.Collections.Generic;
using tordenia.os.Common;

namespace tordenia.os.Pub.MonDeviceStatus
{
    /// <summary>
    /// Device status is read both as current rows and as history rows. The send state uses the
    /// DataSendStatus enum, but status is a plain int.
    /// 设备数据对象接口
    /// </summary>
    public interface MonDeviceStatusDao
    {
        int FixMonDeviceStatus(string devNo, string devName, int status, DateTime checkDate);
        int UpdateSendStatus(long seqNo, DataSendStatus sendStatus);
        MonDeviceStatusModel GetStatusByID(long seqNo);
        List<MonDeviceStatusModel> GetUploadMonDeviceList(int dataCount);
        /// <summary>
        /// The lookup is by device number, even though the parameter is named berthNo here and
        /// devNo on the service.
        /// </summary>
        MonDeviceStatusModel GetCurrentStatusByDevNo(string berthNo);
        List<MonDeviceStatusModel> GetCurrentStatusList(MonDeviceStatusConditionModel condition);
        List<MonDeviceStatusModel> GetCurrentUnuploadStatusList(MonDeviceStatusConditionModel condition);
        List<MonDeviceStatusModel> GetHistoryStatusListAfter(DateTime date);
        List<MonDeviceStatusModel> GetHistoryStatusList(MonDeviceStatusConditionModel condition);
    }
}
