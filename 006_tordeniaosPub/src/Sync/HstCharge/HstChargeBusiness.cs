/*
 * Provides upload-sync operations for charge records by delegating to HstChargeDao. The DAO comes
 * from ObjectFactory on first use and is kept for the life of this object. Each current and
 * history record is marked as uploaded in its own try/catch, so one failing record is logged and
 * skipped instead of stopping a batch.
 */
using System;
using System.Collections.Generic;
using tordenia.os.Util;

namespace tordenia.os.Pub.Sync.HstCharge
{		
	public class HstChargeBusiness : HstChargeService
	{
		private HstChargeDao _hstChargeDao;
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
		
		/// <summary>
		/// Returns the DAO's count, or 0 if the save throws. The exception is logged with the
		/// record's AutoId and is not rethrown.
		/// </summary>
		public int UpdateHstChargeSuccess(HstChargeModel model)
        {
            int j = 0;
            try
            {
                j += HstChargeDao.SaveHstChargeSuccess(model);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("更新上传成功的场库交通卡记录[{0}]时出现错误。", model.AutoId), ex);
            }
            return j;
		}

		/// <summary>
		/// Sums the per-record results and returns 0 for a null or empty list. For example, three
		/// records where the DAO returns 1 each and the second throws give 1 + 0 + 1 = 2.
		/// </summary>
		public int UpdateHstChargeSuccess(List<HstChargeModel> list)
        {
            int j = 0;
            if (list != null && list.Count > 0)
            {
                foreach (HstChargeModel model in list)
                {
                    j += this.UpdateHstChargeSuccess(model);
                }
            }
            return j;
		}
		
		/// <summary>
		/// Exceptions from the DAO are not caught here; they reach the caller.
		/// </summary>
		public List<HstChargeModel> GetUnuploadList()
        {
            return HstChargeDao.GetUnuploadList();
		}

        /// <summary>
        /// Same pattern as UpdateHstChargeSuccess, but it calls SaveHisHstChargeSuccess on the
        /// history table and logs a different message.
        /// </summary>
        public int UpdateHisHstChargeSuccess(HstChargeModel model)
        {
            int j = 0;
            try
            {
                j += HstChargeDao.SaveHisHstChargeSuccess(model);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("更新上传成功的场库交通卡历史记录[{0}]时出现错误。", model.AutoId), ex);
            }
            return j;
        }

        public int UpdateHisHstChargeSuccess(List<HstChargeModel> list)
        {
            int j = 0;
            if (list != null && list.Count > 0)
            {
                foreach (HstChargeModel model in list)
                {
                    j += this.UpdateHisHstChargeSuccess(model);
                }
            }
            return j;
        }

        public List<HstChargeModel> GetUnuploadHisList()
        {
            return HstChargeDao.GetUnuploadHisList();
        }
	}
}
