using tordenia.os.Util;

namespace tordenia.os.Pub.Sync.HstCharge
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Upload bookkeeping for charge records. Each failure is logged and counted as 0, so callers
    /// learn about errors only through a lower count.
    /// </summary>
    public class HstChargeBusiness : HstChargeService
    {
        private HstChargeDao _hstChargeDao;

        #region 数据访问

        /// <summary>
        /// The DAO is created on first use. There is no locking, so concurrent first calls may each
        /// create one.
        /// </summary>
        private HstChargeDao HstChargeDao
        {
            get
            {
                if (_hstChargeDao == null)
                {
                    _hstChargeDao = ObjectFactory.GetDao<HstChargeDao>();
                }
                return _hstChargeDao;
            }
        }
        #endregion

        #region 事务处理

        public int UpdateHstChargeSuccess(HstChargeModel model)
        {
            int count = 0;
            try
            {
                count += HstChargeDao.SaveHstChargeSuccess(model);
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error(string.Format("更新上传成功的场库交通卡记录[{0}]时出现错误。", model.AutoId), e);
            }
            return count;
        }

        /// <summary>
        /// A null or empty list returns 0. One record failing does not stop the rest of the list.
        /// </summary>
        public int UpdateHstChargeSuccess(List<HstChargeModel> list)
        {
            int count = 0;

            if (list != null && list.Count > 0)
            {
                foreach (HstChargeModel model in list)
                {
                    count += UpdateHstChargeSuccess(model);
                }
            }

            return count;
        }

        public List<HstChargeModel> GetUnuploadList()
        {
            return HstChargeDao.GetUnuploadList();
        }

        public int UpdateHisHstChargeSuccess(HstChargeModel model)
        {
            int count = 0;
            try
            {
                count += HstChargeDao.SaveHisHstChargeSuccess(model);
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error(string.Format("更新上传成功的场库交通卡历史记录[{0}]时出现错误。", model.AutoId), e);
            }
            return count;
        }

        /// <summary>
        /// This works the same as the list overload above, but flags history records.
        /// </summary>
        public int UpdateHisHstChargeSuccess(List<HstChargeModel> list)
        {
            int count = 0;

            if (list != null && list.Count > 0)
            {
                foreach (HstChargeModel model in list)
                {
                    count += UpdateHisHstChargeSuccess(model);
                }
            }

            return count;
        }

        public List<HstChargeModel> GetUnuploadHisList()
        {
            return HstChargeDao.GetUnuploadHisList();
        }

        #endregion
    }
}
