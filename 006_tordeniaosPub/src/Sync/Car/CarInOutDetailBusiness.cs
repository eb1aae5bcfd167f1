/*
 * Reads car in/out records that are waiting to upload and marks them as uploaded, one at a time or
 * as a batch in one transaction. All work goes through a data access object fetched once from
 * ObjectFactory and cached per instance; update failures are logged and rethrown wrapped in a new
 * Exception with the original as inner exception.
 */
using System;
using System.Collections.Generic;
using tordenia.os.Util;

namespace tordenia.os.Pub.Sync.Car
{
    public class CarInOutDetailBusiness : CarInOutDetailService
    {
        #region - Internal Dao -
        private CarInOutDetailDao _carInOutDetailDao = null;
        /// <summary>
        /// 车出入场记录数据访问对象
        /// </summary>
        private CarInOutDetailDao CarInOutDetailDao
        {
            get
            {
                if (_carInOutDetailDao == null)
                {
                    _carInOutDetailDao = ObjectFactory.GetDao<CarInOutDetailDao>();
                }
                return _carInOutDetailDao;
            }
        }
        #endregion

        /// <summary>
        /// 取得要上传的车出入场记录列表。
        /// </summary>
        /// <returns>车出入场记录列表</returns>
        public List<CarInOutDetailModel> GetUploadCarOutDetailList()
        {
            return CarInOutDetailDao.GetUploadCarOutDetailList();
        }

        /// <summary>
        /// 更新车出入场记录传送状态。
        /// </summary>
        /// <param name="carInOutDetail">车出入场记录</param>
        public void UpdateUploadFlag(CarInOutDetailModel carInOutDetail)
        {
            try
            {
                CarInOutDetailDao.UpdateUploadFlag(carInOutDetail);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("更新车出入场记录传送状态时出现错误。", ex);
                throw new Exception("更新车出入场记录传送状态时出现错误。", ex);
            }
        }
        public void UpdateUploadFlag(List<CarInOutDetailModel> list)
        {
            // A null list does nothing; an empty list still opens and commits a transaction with
            // no updates.
            if (list != null)
            {
                DaoBase dao = CarInOutDetailDao as DaoBase;
                // The loop calls through the same cached data access instance that opened the
                // transaction, so one failing record rolls back the updates of all earlier ones in
                // the list.
                dao.BeginTransaction();
                try
                {
                    foreach (CarInOutDetailModel carInOutDetail in list)
                    {
                        CarInOutDetailDao.UpdateUploadFlag(carInOutDetail);
                    }
                    dao.CommitTransaction();
                }
                catch (Exception ex)
                {
                    dao.RollbackTransaction();
                    Logger.GetRoot().Error("更新车出入场记录传送状态时出现错误。", ex);
                    throw new Exception("更新车出入场记录传送状态时出现错误。", ex);
                }
            }
        }
    }
}
