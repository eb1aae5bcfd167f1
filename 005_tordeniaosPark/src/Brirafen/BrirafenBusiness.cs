using tordenia.os.Util;
using System.Collections.Generic;

namespace tordenia.os.Park.Brirafen
{
    public class BrirafenBusiness : BrirafenService
    {
        BrirafenDao _berthDao;
        /// <summary>
        /// The DAO is fetched from ObjectFactory on first use and then reused for the life of this
        /// instance.
        /// </summary>
        BrirafenDao BrirafenDao
        {
            get
            {
                if (_berthDao == null)
                {
                    _berthDao = ObjectFactory.GetDao<BrirafenDao>();
                }
                return _berthDao;
            }
        }

        /// <summary>
        /// The day string is passed through to the DAO unchanged.
        /// </summary>
        public List<BrirafenUserinfo> GetBrirafenUserinfos(string day)
        {
            return this.BrirafenDao.GetBrirafenUserinfos(day);
        }

        public List<BrirafenOpendate> GetBrirafenOpendate()
        {
            return this.BrirafenDao.GetBrirafenOpendate();
        }
    }
}
