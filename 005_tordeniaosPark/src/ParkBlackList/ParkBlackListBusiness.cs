/*
 * Implements ParkBlackListService as a thin pass-through: adding and cancelling blacklist entries
 * go straight to a ParkBlackListDao. The DAO is fetched from ObjectFactory on first access and
 * cached in _parkBlackListDao. Both methods return the DAO's int result unchanged and add no
 * checks or error handling, so any exception from the DAO reaches the caller.
 */
using tordenia.os.Util;

namespace tordenia.os.Park.ParkBlackList
{
    public class ParkBlackListBusiness : ParkBlackListService
    {
        private ParkBlackListDao _parkBlackListDao;
        private ParkBlackListDao ParkBlackListDao
        {
            get
            {
                if (_parkBlackListDao == null)
                {
                    _parkBlackListDao = ObjectFactory.GetDao<ParkBlackListDao>();
                }
                return _parkBlackListDao;
            }
        }

        /// <summary>
        /// 添加黑名单
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int AddBlackList(ParkBlackListModel model)
        {
            return ParkBlackListDao.AddBlackList(model);
        }

        /// <summary>
        /// 取消黑名单
        /// </summary>
        /// <returns></returns>
        public int CancelBlacklist(int autoId)
        {
            // Cancelling works by the entry's autoId, not by plate number.
            return ParkBlackListDao.CancelBlacklist(autoId);
        }
    }
}
