/*
 * Answers whether a plate number is on the blacklist by handing it to a data-access object, which
 * is created on first use and then reused.
 */
namespace tordenia.os.Park.BlackList
{
    public class BlackListBusiness : BlackListService
    {
        private BlackListDao _blackListDao;

        private BlackListDao BlackListDao
        {
            get
            {
                // The object factory is asked for the data-access object once, on first access,
                // and the same instance is kept for later calls.
                if (_blackListDao == null)
                {
                    _blackListDao = tordenia.os.Util.ObjectFactory.GetDao<BlackListDao>();
                }
                return _blackListDao;
            }
        }

        #region BlackListService 成员

        /// <summary>
        /// 判断是否是黑名单车
        /// </summary>
        /// <param name="plateNo"></param>
        /// <returns></returns>
        public bool IsBlackList(string plateNo)
        {
            return BlackListDao.IsBlackList(plateNo);
        }

        #endregion
    }
}
