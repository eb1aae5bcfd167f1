/*
 * Exposes duty records through the DutyService contract by forwarding every call unchanged to a
 * DutyDao. No method here checks input or adds logic, so null results and write counts come
 * straight from that DAO.
 */
using System.Collections.Generic;
using tordenia.os.Util;

namespace tordenia.os.Pub.Duty
{
    public class DutyBusiness:DutyService
    {
        #region DutyDao
        private DutyDao _dutyDao;

        private DutyDao DutyDao
        {
            get
            {
                // The DAO is fetched from ObjectFactory on first use and cached in the field, so
                // later calls on the same instance reuse it.
                if (_dutyDao == null)
                {
                    _dutyDao = ObjectFactory.GetDao<DutyDao>();
                }

                return _dutyDao;
            }
        }
        #endregion
        #region 岗位

        public DutyModel GetDuty(int dutyID)
        {
            return DutyDao.GetDuty(dutyID);
        }

        public int AddDuty(DutyModel model)
        {
            return DutyDao.AddDuty(model);
        }

        public int UpdateDuty(DutyModel model)
        {
            return DutyDao.UpdateDuty(model);
        }

        public DutyModel GetDutyBy(string thirdPartyId)
        {
            return DutyDao.GetDutyBy(thirdPartyId);
        }

        public DutyModel GetDutyByName(string dutyName)
        {
            return DutyDao.GetDutyByName(dutyName);
        }

        public List<DutyModel> GetAllDuty()
        {
            return DutyDao.GetAllDuty();
        }
        #endregion
    }
}
