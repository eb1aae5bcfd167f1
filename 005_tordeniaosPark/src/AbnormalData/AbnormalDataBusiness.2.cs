using System.Collections.Generic;

using tordenia.os.Util;

namespace tordenia.os.Park.AbnormalData
{
    public class AbnormalDataBusiness : AbnormalDataService
    {
        /// <summary>
        /// Created on first use through ObjectFactory and cached; the null check has no lock, so
        /// concurrent first calls may each create one.
        /// </summary>
        private AbnormalDataDao _abnormalopengatedao = null;
        private AbnormalDataDao AbNormalOpenGateDao
        {
            get
            {
                if (_abnormalopengatedao == null)
                {
                    _abnormalopengatedao = ObjectFactory.GetDao<AbnormalDataDao>();
                }

                return _abnormalopengatedao;
            }
        }

        private ManualOpenDao _manualOpenDao = null;
        private ManualOpenDao ManualOpenDao
        {
            get
            {
                if (_manualOpenDao == null)
                {
                    _manualOpenDao = ObjectFactory.GetDao<ManualOpenDao>();
                }

                return _manualOpenDao;
            }
        }

        /// <summary>
        /// Passes a fixed interval of 10 to the DAO.
        /// </summary>
        public List<AbnormalDataModel> GetTenSecondAbnormalOpenGateList()
        {
            return AbNormalOpenGateDao.GetAbnormalOpenGateListByTimeInterval(10);
        }

        /// <summary>
        /// dataCount is handed to the DAO unchecked, so zero or negative values reach it as given.
        /// </summary>
        public List<AbnormalDataModel> GetAbnormalOpenGateList(int dataCount)
        {
            return AbNormalOpenGateDao.GetAbnormalOpenGateList(dataCount);
        }

        /// <summary>
        /// 查询某次记录是否存在人工抬杆记录
        /// </summary>
        public bool ExistManualOpen(long cardInid)
        {
            return ManualOpenDao.ExistManualOpen(cardInid);
        }
    }
}
