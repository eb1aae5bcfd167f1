/*
 * Serves park device status, alarm and trouble data by adding argument checks and fixed filters on
 * top of two DAOs, each created on first use. Single status lookups (by sequence number or device
 * number) and the date-based history lookup all go through GetCurrentStatusList or
 * GetHistoryStatusList. Those two methods force DevType to 4 before querying the status DAO.
 * Alarm, trouble and send-status calls pass straight to the park DAO. The single-package
 * UpdateSendStatus wraps its argument in a list so the list overload marks it Sended.
 */
using System;
using System.Collections.Generic;
using tordenia.os.Common;
using tordenia.os.Util;

namespace tordenia.os.Park.DeviceStatus
{
    #region DeviceStatus_Business 类摘要说明（停车场设备状态本地业务类）
    /// <summary>
    /// 停车场设备状态本地业务类
    /// </summary>
    public class DeviceStatusBusiness : DeviceStatusService
    {
        #region DAO注入

        /// <summary>
        /// 设备状态Dao
        /// </summary>
        private tordenia.os.Pub.MonDeviceStatus.MonDeviceStatusDao _statusDao = null;
        /// <summary>
        /// Device状态Dao注入访问属性
        /// </summary>
        private tordenia.os.Pub.MonDeviceStatus.MonDeviceStatusDao StatusDao
        {
            get
            {
                // Fetched from ObjectFactory on first access and reused afterwards for the
                // lifetime of this business object.
                if (_statusDao == null)
                {
                    _statusDao = ObjectFactory.GetDao<tordenia.os.Pub.MonDeviceStatus.MonDeviceStatusDao>();
                }
                return _statusDao;
            }
        }

        /// <summary>
        /// 停车场设备Dao
        /// </summary>
        private DeviceStatusDao _deviceStatusDao = null;
        /// <summary>
        /// 停车场设备状态Dao注入访问属性
        /// </summary>
        private DeviceStatusDao DeviceStatusDao
        {
            get
            {
                // Same lazy pattern as StatusDao, but this DAO serves the alarm, trouble and
                // send-status calls.
                if (_deviceStatusDao == null)
                {
                    _deviceStatusDao = ObjectFactory.GetDao<DeviceStatusDao>();
                }
                return _deviceStatusDao;
            }
        }
        #endregion

        /// <summary>
        /// 获取设备状态
        /// </summary>
        /// <param name="seqNo">设备状态seqNo</param>
        public tordenia.os.Pub.MonDeviceStatus.MonDeviceStatusModel GetStatusByID(long seqNo)
        {
            // Zero or negative sequence numbers return null without a query, so null means either
            // an invalid id or no match.
            if (seqNo <= 0)
            {
                return null;
            }
            tordenia.os.Pub.MonDeviceStatus.MonDeviceStatusConditionModel condition = new tordenia.os.Pub.MonDeviceStatus.MonDeviceStatusConditionModel();
            condition.SeqNo = seqNo;
            // Routed through GetHistoryStatusList, so the DevType 4 filter also applies here; if
            // several rows match, only the first is returned.
            List<tordenia.os.Pub.MonDeviceStatus.MonDeviceStatusModel> list = GetHistoryStatusList(condition);
            if ((list != null) && (list.Count > 0))
            {
                return list[0];
            }
            return null;
        }

        /// <summary>
        /// 获取设备最新状态
        /// </summary>
        /// <param name="devNo">设备号</param>
        public tordenia.os.Pub.MonDeviceStatus.MonDeviceStatusModel GetCurrentStatusByDevNo(string devNo)
        {
            if (string.IsNullOrEmpty(devNo))
            {
                return null;
            }
            tordenia.os.Pub.MonDeviceStatus.MonDeviceStatusConditionModel condition = new tordenia.os.Pub.MonDeviceStatus.MonDeviceStatusConditionModel();
            condition.DevNo = devNo;
            // Same pattern against the current-status list; a null or empty result gives null.
            List<tordenia.os.Pub.MonDeviceStatus.MonDeviceStatusModel> list = GetCurrentStatusList(condition);
            if ((list != null) && (list.Count > 0))
            {
                return list[0];
            }
            return null;
        }

        /// <summary>
        /// 获取设备最新状态列表
        /// </summary>
        /// <param name="condition">查询条件</param>
        public List<tordenia.os.Pub.MonDeviceStatus.MonDeviceStatusModel> GetCurrentStatusList(tordenia.os.Pub.MonDeviceStatus.MonDeviceStatusConditionModel condition)
        {
            // A null condition becomes an empty one, so the query is then narrowed only by
            // DevType.
            if (condition == null) condition = new tordenia.os.Pub.MonDeviceStatus.MonDeviceStatusConditionModel();
            // Overwrites any DevType the caller set, so this method cannot return status rows for
            // other device types.
            condition.DevType = 4;
            return StatusDao.GetCurrentStatusList(condition);
        }


        /// <summary>
        /// 获取设备历史状态列表
        /// </summary>
        public List<tordenia.os.Pub.MonDeviceStatus.MonDeviceStatusModel> GetHistoryStatusListAfter(DateTime date)
        {
            // Dates that DateUtil.IsEmpty treats as unset return null rather than an empty list.
            if (DateUtil.IsEmpty(date))
            {
                return null;
            }
            tordenia.os.Pub.MonDeviceStatus.MonDeviceStatusConditionModel condition = new tordenia.os.Pub.MonDeviceStatus.MonDeviceStatusConditionModel();
            // Only SyncTime is set; every other condition field keeps its default before the
            // DevType filter is added.
            condition.SyncTime = date;
            return GetHistoryStatusList(condition);
        }

        /// <summary>
        /// 获取设备历史状态列表
        /// </summary>
        public List<tordenia.os.Pub.MonDeviceStatus.MonDeviceStatusModel> GetHistoryStatusList(tordenia.os.Pub.MonDeviceStatus.MonDeviceStatusConditionModel condition)
        {
            if (condition == null) condition = new tordenia.os.Pub.MonDeviceStatus.MonDeviceStatusConditionModel();
            // As in GetCurrentStatusList, any caller-supplied DevType is replaced with 4.
            condition.DevType = 4;
            return StatusDao.GetHistoryStatusList(condition);
        }

        /// <summary>
        /// 获取最近报警数据
        /// </summary>
        public List<tordenia.os.Communicator.Packages.Package> GetUploadAlarmList()
        {
            // Only alarms whose send status is Unsend are returned, meaning those not yet marked as
            // sent.
            return this.DeviceStatusDao.GetAlarmList(tordenia.os.Common.DataSendStatus.Unsend);
        }

        /// <summary>
        /// 获取这次时间之后的报警状态转换记录
        /// </summary>
        public List<tordenia.os.Communicator.Packages.Package> GetAlarmStatusHistoryAfter(DateTime date)
        {
            // The date is passed on unchecked, unlike in GetHistoryStatusListAfter.
            return this.DeviceStatusDao.GetAlarmStatusHistoryAfter(date);
        }

        /// <summary>
        /// 获取这次时间之后的故障记录
        /// </summary>
        public List<tordenia.os.Communicator.Packages.Package> GetTroubleListAfter(DateTime date)
        {
            return this.DeviceStatusDao.GetTroubleListAfter(date);
        }

        /// <summary>
        /// 更新发送状态记录单
        /// </summary>
        public int UpdateSendStatus(tordenia.os.Communicator.Packages.Package package)
        {
            // A null package updates nothing and reports 0 without calling the DAO.
            if (package == null)
                return 0;
            List<tordenia.os.Communicator.Packages.Package> list = new List<tordenia.os.Communicator.Packages.Package>();
            // A one-element list lets the list overload do the work and mark the package Sended.
            list.Add(package);
            return UpdateSendStatus(list);
        }


        /// <summary>
        /// 更新发送状态
        /// </summary>
        public int UpdateSendStatus(List<tordenia.os.Communicator.Packages.Package> packages)
        {
            // This overload always uses Sended; use the three-argument overload to write any other
            // status.
            return this.DeviceStatusDao.UpdateSendStatus(packages, DataSendStatus.Sended);
        }


        /// <summary>
        /// 更新发送状态
        /// </summary>
        public int UpdateSendStatus(List<tordenia.os.Communicator.Packages.Package> packages, DataSendStatus sendStatus)
        {
            return this.DeviceStatusDao.UpdateSendStatus(packages, sendStatus);
        }

        /// <summary>
        /// 同步成功后将发送状态设为未发送
        /// </summary>
        public int ResetSendStatus()
        {
            // The count returned by ResetFlag is passed back to the caller unchanged.
            return this.DeviceStatusDao.ResetFlag();
        }

        /// <summary>
        /// 更新停车场设备信息表
        /// </summary>
        public int UpdateMonDeviceInfos()
        {
            return this.DeviceStatusDao.UpdateMonDeviceInfos();
        }

        public List<DeviceStatusModel> GetDeviceStatus()
        {
            return this.DeviceStatusDao.GetDeviceStatus();
        }

    }
    #endregion
}
