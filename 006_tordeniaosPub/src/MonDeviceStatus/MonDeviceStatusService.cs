using System;
using System.Collections.Generic;
using tordenia.os.Common;

namespace tordenia.os.Pub.MonDeviceStatus
{
    /// <summary>
    /// This is not marked [ServiceContract], so it is an in-process interface that mirrors
    /// MonDeviceStatusDao member for member.
    /// 设备服务接口
    /// </summary>
    public interface MonDeviceStatusService
    {
        int FixMonDeviceStatus(string devNo, string devName, int status, DateTime checkDate);
        int UpdateSendStatus(long seqNo, DataSendStatus sendStatus);
        MonDeviceStatusModel GetStatusByID(long seqNo);
        /// <summary>
        /// Same lookup as the DAO's GetCurrentStatusByDevNo, with the parameter named devNo.
        /// </summary>
        MonDeviceStatusModel GetCurrentStatusByDevNo(string devNo);
        List<MonDeviceStatusModel> GetUploadMonDeviceList(int dataCount);
        List<MonDeviceStatusModel> GetCurrentStatusList(MonDeviceStatusConditionModel condition);
        List<MonDeviceStatusModel> GetCurrentUnuploadStatusList(MonDeviceStatusConditionModel condition);
        List<MonDeviceStatusModel> GetHistoryStatusListAfter(DateTime date);
        List<MonDeviceStatusModel> GetHistoryStatusList(MonDeviceStatusConditionModel condition);
    }
}
