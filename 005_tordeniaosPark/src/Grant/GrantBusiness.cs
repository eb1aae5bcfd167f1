/*
 * Implements GrantService by passing grant-existence checks to a GrantMDao. The DAO is fetched
 * from ObjectFactory on first use and then reused.
 */
using tordenia.os.Util;
using System;

namespace tordenia.os.Park.Grant
{
    public class GrantBusiness : GrantService
    {
        private GrantMDao _grantMDao;
        private GrantMDao GrantMDao
        {
            get
            {
                if (_grantMDao == null)
                {
                    _grantMDao = ObjectFactory.GetDao<GrantMDao>();
                }
                return _grantMDao;
            }
        }

        public Boolean ExistGrant(int grantId)
        {
            return GrantMDao.ExistGrant(grantId);
        }
    }
}
