/*
 * Service layer for vehicle in/out records. It passes calls to a lazily resolved InOutDataDao. It
 * lists records already uploaded and updates their upload flag, either one record at a time or a
 * whole batch inside a single transaction.
 */
using tordenia.os.Util;
using System;

namespace tordenia.os.Custom.JiaoGuanSuo.ParkingInOut
{
    /// <summary>
    /// InOutData
    /// </summary>
    public class InOutDataBusiness:InOutDataService
    {
        #region 变量及属性
        private InOutDataDao _inOutDataDao;

        /// <summary>
        /// Resolved through ObjectFactory on first use, then reused for the life of this instance.
        /// </summary>
        private InOutDataDao CarInOutDetailDao
        {
            get
            {
                if (_inOutDataDao == null)
                {
                    _inOutDataDao = ObjectFactory.GetDao<InOutDataDao>();
                }
                return _inOutDataDao;
            }
        }

        /// <summary>
        /// 取得已上传过的车辆出入场数据
        /// </summary>
        /// <returns></returns>
        public System.Collections.Generic.List<InOutData> GetUploadInOutData()
        {
            return CarInOutDetailDao.GetUploadInOutData();
        }

        /// <summary>
        /// 更新车辆进出场记录传送状态
        /// </summary>
        /// <param name="carInOutDetail">车辆进出场记录</param>
        public void UpdateInOutUploadFlag(InOutData carInOutDetail)
        {
            try
            {
                CarInOutDetailDao.UpdateInOutUploadFlag(carInOutDetail);
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error("更新车辆进出场记录传送状态时出现错误。", e);
                // Logs the error and rethrows it wrapped, with the original kept as the inner
                // exception, so callers still see the failure.
                throw new Exception("更新车辆进出场记录传送状态时出现错误。", e);
            }
        }

        /// <summary>
        /// 批量更新车辆进出场记录传送状态
        /// </summary>
        /// <param name="list"></param>
        public void UpdateInOutUploadFlag(System.Collections.Generic.List<InOutData> list)
        {
            // A null list does nothing. An empty list opens and commits an empty transaction.
            if (list != null)
            {
                // The cast needs the DAO to derive from DaoBase. If it does not,
                // InvalidCastException is thrown before any transaction begins.
                DaoBase dao = (DaoBase)CarInOutDetailDao;

                dao.BeginTransaction();

                try
                {
                    foreach (InOutData item in list)
                    {
                        // The property returns the same cached DAO that opened the transaction.
                        // All updates therefore share it, and one failure rolls back every earlier
                        // update in the batch.
                        CarInOutDetailDao.UpdateInOutUploadFlag(item);
                    }
                    dao.CommitTransaction();
                }
                catch (Exception e)
                {
                    dao.RollbackTransaction();
                    Logger.GetRoot().Error("更新车辆进出场记录传送状态时出现错误。", e);
                    throw new Exception("更新车辆进出场记录传送状态时出现错误。", e);
                }
            }
        }
        #endregion
    }
}
