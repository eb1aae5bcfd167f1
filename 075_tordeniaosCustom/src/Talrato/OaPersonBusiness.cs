/*
 * Forwards each OA person operation to an OaPersonDao, which is resolved through ObjectFactory on
 * first use and then kept. It adds no checks or changes. OaPersonDao is the contract that
 * OaPersonDaoSqlServer implements.
 */
using System.Collections.Generic;
using tordenia.os.Util;

namespace tordenia.os.Custom.Talrato
{
    /// <summary>
    /// The OA person records the console (ClientCommunicatorTalrato) stores as it fetches them and makes users of.
    /// </summary>
    public class OaPersonBusiness : OaPersonService
    {
        OaPersonDao _oaPersonDao;

        private OaPersonDao OaPersonDao
        {
            get
            {
                if (_oaPersonDao == null)
                {
                    _oaPersonDao = ObjectFactory.GetDao<OaPersonDao>();
                }
                return _oaPersonDao;
            }
        }

        public bool IsExist(OaPersonModel model)
        {
            return OaPersonDao.IsExist(model);
        }

        public bool AddOaPerson(OaPersonModel model)
        {
            return OaPersonDao.AddOaPerson(model);
        }

        public List<OaPersonModel> GetOaPersons()
        {
            return OaPersonDao.GetOaPersons();
        }

        /// <summary>
        /// Works by user name, not by record id, so every stored row for that name is marked at
        /// once.
        /// </summary>
        public bool UpdateStatus(string userName)
        {
            return OaPersonDao.UpdateStatus(userName);
        }
    }

    /// <summary>
    /// Data-access side of OaPersonService.
    /// </summary>
    public interface OaPersonDao
    {
        bool IsExist(OaPersonModel model);

        bool AddOaPerson(OaPersonModel model);

        List<OaPersonModel> GetOaPersons();

        bool UpdateStatus(string userName);
    }
}
