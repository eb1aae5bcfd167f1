using tordenia.os.Common;
using tordenia.os.Communicator.Packages;
using tordenia.os.Pub.MonDeviceStatus;
using tordenia.os.Util;
using System;
using System.Collections.Generic;

namespace tordenia.os.Park.DeviceStatus
{
    /// <summary>
    /// In-process service for device fault and alarm status. The UpdateSendStatus overloads without
    /// a status argument leave the status to the implementation.
    /// </summary>
    public interface DeviceStatusService
    {
        /// <summary>
        /// 依据唯一序列号查询设备故障报警状态
        /// </summary>
        /// <param name="seqNo">唯一序列号</param>
        MonDeviceStatusModel GetStatusByID(long seqNo);


        /// <summary>
        /// 依据设备编号查询当前设备故障报警状态
        /// </summary>
        /// <param name="devNo">设备编号</param>
        MonDeviceStatusModel GetCurrentStatusByDevNo(string devNo);


        /// <summary>
        /// 按条件查询当前设备故障报警状态列表
        /// </summary>
        /// <param name="condition">查询条件</param>
        List<MonDeviceStatusModel> GetCurrentStatusList(MonDeviceStatusConditionModel condition);

        /// <summary>
        /// 查询设备故障报警历史状态
        /// </summary>
        /// <param name="date">开始日期</param>
        List<MonDeviceStatusModel> GetHistoryStatusListAfter(DateTime date);

        /// <summary>
        /// 按条件查询设备故障报警历史状态列表
        /// </summary>
        /// <param name="condition">查询条件</param>
        List<MonDeviceStatusModel> GetHistoryStatusList(MonDeviceStatusConditionModel condition);


        #region 设备状态报警

        /// <summary>
        /// 获取待上传的报警数据
        /// </summary>
        List<Package> GetUploadAlarmList();

        /// <summary>
        /// 查询从某个日期开始的设备故障报警历史数据
        /// </summary>
        List<Package> GetAlarmStatusHistoryAfter(DateTime date);


        /// <summary>
        /// 查询从某个日期开始的设备故障历史数据
        /// </summary>
        List<Package> GetTroubleListAfter(DateTime date);




        /// <summary>
        /// 修改报警数据发送状态
        /// </summary>
        int UpdateSendStatus(Package package);

        /// <summary>
        /// 修改报警数据发送状态
        /// </summary>
        int UpdateSendStatus(List<Package> packages);

        /// <summary>
        /// 修改报警数据发送状态
        /// </summary>
        int UpdateSendStatus(List<Package> packages, DataSendStatus sendStatus);

        /// <summary>
        /// 重置报警数据发送状态
        /// </summary>
        int ResetSendStatus();

        /// <summary>
        /// 将monDevice表中设备信息通过monDeviceStatus表信息更新
        /// </summary>
        int UpdateMonDeviceInfos();

        /// <summary>
        /// Returns the current status of each device as models rather than packages.
        /// </summary>
        List<DeviceStatusModel> GetDeviceStatus();
        #endregion
    }
}
