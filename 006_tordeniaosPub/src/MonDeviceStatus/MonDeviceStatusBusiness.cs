/*
 * Serves device-status monitoring data through MonDeviceStatusService by passing each call
 * straight to a MonDeviceStatusDao. The calls fall into three groups: recording a check with
 * FixMonDeviceStatus, and reading current or historical status lists by condition or date. The
 * third is an upload cycle, where GetUploadMonDeviceList fetches pending rows and UpdateSendStatus
 * records the send result per sequence number.
 */
using System;
using System.Collections.Generic;
using tordenia.os.Util;
using tordenia.os.Common;

namespace tordenia.os.Pub.MonDeviceStatus
{
    public class MonDeviceStatusBusiness : MonDeviceStatusService
    {
        #region MonDeviceStatusDao
        private MonDeviceStatusDao _statusDao;

        private MonDeviceStatusDao StatusDao
        {
            get
            {
                // Created lazily from ObjectFactory on first access and then cached for the life
                // of this instance.
                if (_statusDao == null)
                {
                    _statusDao = ObjectFactory.GetDao<MonDeviceStatusDao>();
                }

                return _statusDao;
            }
        }
        #endregion
        #region IMonDeviceStatusBusiness 成员

        public int FixMonDeviceStatus(string devNo, string devName, int status, DateTime checkDate)
        {
            return StatusDao.FixMonDeviceStatus(devNo, devName, status, checkDate);
        }

        /// <summary>
        /// Takes the seqNo of a status row, such as one returned by GetUploadMonDeviceList, and
        /// returns whatever count the DAO reports for the update.
        /// </summary>
        public int UpdateSendStatus(long seqNo, DataSendStatus sendStatus)
        {
            return StatusDao.UpdateSendStatus(seqNo, sendStatus);
        }
        
        public MonDeviceStatusModel GetStatusByID(long seqNo)
        {
            return StatusDao.GetStatusByID(seqNo);
        }

        /// <summary>
        /// 获取需要上传的记录
        /// </summary>
        /// <param name="dataCount">记录数</param>
        public List<MonDeviceStatusModel> GetUploadMonDeviceList(int dataCount)
        {
            // dataCount is handed to the DAO as the batch size; no limit or range check happens
            // here.
            return StatusDao.GetUploadMonDeviceList(dataCount);
        }

        public MonDeviceStatusModel GetCurrentStatusByDevNo(string devNo)
        {
            return StatusDao.GetCurrentStatusByDevNo(devNo);
        }

        public List<MonDeviceStatusModel> GetCurrentStatusList(MonDeviceStatusConditionModel condition)
        {
            return StatusDao.GetCurrentStatusList(condition);
        }

        public List<MonDeviceStatusModel> GetCurrentUnuploadStatusList(MonDeviceStatusConditionModel condition)
        {
            return StatusDao.GetCurrentUnuploadStatusList(condition);
        }
        
        public List<MonDeviceStatusModel> GetHistoryStatusListAfter(DateTime date)
        {
            return StatusDao.GetHistoryStatusListAfter(date);
        }
        
        public List<MonDeviceStatusModel> GetHistoryStatusList(MonDeviceStatusConditionModel condition)
        {
            return StatusDao.GetHistoryStatusList(condition);
        }

        #endregion
    }
}
