using System.Collections.Generic;
using tordenia.os.Util;

namespace tordenia.os.Pub.PCSet
{
    public class PCSetBusiness : PCSetService
    {
        private PCSetDao _pcSetDao;
        /// <summary>
        /// The DAO is created on first use through ObjectFactory and then reused for every later
        /// call on this instance.
        /// </summary>
        private PCSetDao PCSetDao
        {
            get
            {
                if (_pcSetDao == null)
                {
                    _pcSetDao = ObjectFactory.GetDao<PCSetDao>();
                }
                return _pcSetDao;
            }
        }
        #region PCSetService 成员

        /// <summary>
        /// Returns whatever the DAO returns for the given PC number; no checks happen here.
        /// </summary>
        public PCSetModel GetPCSet(string pcNo)
        {
            return PCSetDao.GetPCSet(pcNo);
        }

        public List<PCSetModel> GetUnupdatedStatusPCSet(System.DateTime lastDate)
        {
            return PCSetDao.GetUnupdatedStatusPCSet(lastDate);
        }

        #endregion
    }
}
