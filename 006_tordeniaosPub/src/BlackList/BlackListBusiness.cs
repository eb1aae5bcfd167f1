/*
 * Serves black-list queries by passing each call unchanged to a BlackListDao that is fetched from
 * ObjectFactory on first use and then reused. It adds no filtering, caching of results or error
 * handling of its own, so every list or version it returns comes straight from the data-access
 * layer.
 */
using tordenia.os.Util;
using System.Collections.Generic;

namespace tordenia.os.Pub.BlackList
{
    public class BlackListBusiness : BlackListService
    {
        private BlackListDao blackListDao;

        /// <summary>
        /// Creates the DAO on the first read of any query method and keeps it in blackListDao, so
        /// later calls reuse the same instance.
        /// </summary>
        private BlackListDao BlackListDao
        {
            get
            {
                if (blackListDao == null)
                {
                    blackListDao = ObjectFactory.GetDao<BlackListDao>();
                }
                return blackListDao;
            }
        }

        public int GetVersion()
        {
            return BlackListDao.GetVersion();
        }

        public List<BlackListBase> GetBaseBlackList()
        {
            return BlackListDao.GetBaseBlackList();
        }

        public List<BlackListModel> GetCompleteBlackList()
        {
            return BlackListDao.GetCompleteBlackList();
        }

        public List<BlackListBase> GetBaseHistoryBlackList(string cardNo)
        {
            return BlackListDao.GetBaseHistoryBlackList(cardNo);
        }

        public List<BlackListBase> GetBaseHistoryBlackListAfter(int syncVersion)
        {
            return BlackListDao.GetBaseHistoryBlackListAfter(syncVersion);
        }

        public List<BlackListModel> GetCompleteHistoryBlackList(string cardNo)
        {
            return BlackListDao.GetCompleteHistoryBlackList(cardNo);
        }

        public List<BlackListModel> GetCompleteHistoryBlackListAfter(int syncVersion)
        {
            return BlackListDao.GetCompleteHistoryBlackListAfter(syncVersion);
        }
    }
}
