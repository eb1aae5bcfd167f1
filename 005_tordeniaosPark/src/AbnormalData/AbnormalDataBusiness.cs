/*
 * Serves abnormal-gate-opening queries by forwarding each call to one of two DAOs, with no extra
 * logic of its own. Each DAO is obtained from UtilLib.ObjectFactory on first use of its property
 * and cached in a field, so later calls reuse the same instance.
 */
using System.Collections.Generic;
using UtilLib = tordenia.os.Util;

namespace tordenia.os.Park.AbnormalData
{
    public class AbnormalDataBusiness : AbnormalDataService
    {
        private AbnormalDataDao _abnormalopengatedao = null;
        private ManualOpenDao _manualOpenDao = null;

        private AbnormalDataDao AbNormalOpenGateDao
        {
            get
            {
                // The DAO is requested from the factory only while the field is still null.
                if (this._abnormalopengatedao == null)
                {
                    this._abnormalopengatedao = UtilLib.ObjectFactory.GetDao<AbnormalDataDao>();
                }
                return this._abnormalopengatedao;
            }
        }

        private ManualOpenDao ManualOpenDao
        {
            get
            {
                if (this._manualOpenDao == null)
                {
                    this._manualOpenDao = UtilLib.ObjectFactory.GetDao<ManualOpenDao>();
                }
                return this._manualOpenDao;
            }
        }

        #region  查询异常数据

        /// <summary>
        /// 获取一段时间内的异常开闸数据
        /// </summary>
        public List<AbnormalDataModel> GetTenSecondAbnormalOpenGateList()
        {
            // The interval is fixed at 10 here, so callers cannot choose another window.
            return this.AbNormalOpenGateDao.GetAbnormalOpenGateListByTimeInterval(10);
        }

        /// <summary>
        /// 获取前X个异常开闸数据
        /// </summary>
        public List<AbnormalDataModel> GetAbnormalOpenGateList(int dataCount)
        {
            // dataCount goes to the DAO unchecked, so zero or negative counts are left for the DAO
            // to handle.
            return this.AbNormalOpenGateDao.GetAbnormalOpenGateList(dataCount);
        }

        /// <summary>
        /// 是否存在手动开闸
        /// </summary>
        public bool ExistManualOpen(long cardInid)
        {
            // Relies on the separately cached ManualOpenDao, not the abnormal-data DAO.
            return this.ManualOpenDao.ExistManualOpen(cardInid);
        }

        #endregion
    }
}
