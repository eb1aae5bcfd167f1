/*
 * Passes each OA vehicle-record operation straight to an OaCarDao and adds no checks of its own.
 * OaCarDao is the contract that OaCarDaoSqlServer implements.
 */
using System.Collections.Generic;
using tordenia.os.Util;

namespace tordenia.os.Custom.Talrato
{
    /// <summary>
    /// The OA vehicle-pass records the console (ClientCommunicatorTalrato) stores as it fetches them and syncs into cards.
    /// </summary>
    public class OaCarBusiness : OaCarService
    {
        OaCarDao _oaCarDao;

        private OaCarDao OaCarDao
        {
            get
            {
                // The DAO is resolved only when a method is first called, so building this object
                // does not touch ObjectFactory. There is no lock, so two threads arriving together
                // may each resolve one. After that, the same DAO is kept for the life of the
                // instance.
                if (_oaCarDao == null)
                {
                    _oaCarDao = ObjectFactory.GetDao<OaCarDao>();
                }
                return _oaCarDao;
            }
        }

        public bool IsExist(OaCarModel model)
        {
            return OaCarDao.IsExist(model);
        }

        public bool AddOaCar(OaCarModel model)
        {
            return OaCarDao.AddOaCar(model);
        }

        public List<OaCarModel> GetOaCar(string plateNo)
        {
            return OaCarDao.GetOaCar(plateNo);
        }

        public List<OaCarModel> GetUnSyncOaCar()
        {
            return OaCarDao.GetUnSyncOaCar();
        }

        public int UpdateOaCarStatus(long autoId, int status)
        {
            return OaCarDao.UpdateOaCarStatus(autoId, status);
        }
    }

    /// <summary>
    /// Data-access side of OaCarService.
    /// </summary>
    public interface OaCarDao
    {
        bool IsExist(OaCarModel model);

        bool AddOaCar(OaCarModel model);

        List<OaCarModel> GetOaCar(string plateNo);

        List<OaCarModel> GetUnSyncOaCar();

        int UpdateOaCarStatus(long autoId, int status);
    }
}
