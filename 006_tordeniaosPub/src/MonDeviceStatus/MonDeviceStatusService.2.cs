using System;
using System.Collections.Generic;
using System.ServiceModel;
using tordenia.os.Util;
using tordenia.os.Common;

namespace tordenia.os.Pub.MonDeviceStatus
{
    /// <summary>
    ///  设备服务接口
    /// </summary>
    public interface MonDeviceStatusService
    {
        /// <summary>
        /// 新增设备状态信息
        /// </summary>
        /// <param name="devNo"></param>
        /// <param name="devName"></param>
        /// <param name="status"></param>
        /// <param name="checkDate"></param>
        /// <returns></returns>
        int FixMonDeviceStatus(string devNo, string devName, int status, DateTime checkDate);

        /// <summary>
        /// 修改信息上传状态
        /// </summary>
        /// <param name="seqNo"></param>
        /// <param name="sendStatus"></param>
        /// <returns></returns>
        int UpdateSendStatus(long seqNo, DataSendStatus sendStatus);

        /// <summary>
        /// 根据设备状态流水号获取设备状态信息
        /// </summary>
        /// <param name="seqNo"></param>
        /// <returns></returns>
        MonDeviceStatusModel GetStatusByID(long seqNo);

        /// <summary>
        /// 查询设备最新状态
        /// </summary>
        /// <param name="devNo"></param>
        /// <returns></returns>
        MonDeviceStatusModel GetCurrentStatusByDevNo(string devNo);

        /// <summary>
        /// 获取指定数量的未上传数据
        /// </summary>
        /// <returns></returns>
        List<MonDeviceStatusModel> GetUploadMonDeviceList(int dataCount);

        /// <summary>
        /// 查询设备最新状态
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        List<MonDeviceStatusModel> GetCurrentStatusList(MonDeviceStatusConditionModel condition);

        /// <summary>
        /// 查询设备未上传的最新状态
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        List<MonDeviceStatusModel> GetCurrentUnuploadStatusList(MonDeviceStatusConditionModel condition);

        /// <summary>
        /// 查询部分历史记录(指定日期后的所有数据)
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        List<MonDeviceStatusModel> GetHistoryStatusListAfter(DateTime date);

        /// <summary>
        /// 查询部分历史记录
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        List<MonDeviceStatusModel> GetHistoryStatusList(MonDeviceStatusConditionModel condition);
    }
}
