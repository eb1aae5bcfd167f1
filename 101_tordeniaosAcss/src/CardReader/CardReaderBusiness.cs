/*
 * Exposes card-reader status queries as a service by forwarding each call unchanged to a status
 * DAO obtained from ObjectFactory on first use. The service adds no checks, defaults or error
 * wrapping, so null or empty results and exceptions come straight from the DAO.
 */
using tordenia.os.Util;
using System.Collections.Generic;

namespace tordenia.os.Acss.CardReader
{
    /// <summary>
    /// 表示门禁系统卡读头的Service实现
    /// </summary>
    public class CardReaderBusiness : CardReaderService
    {
        /// <summary>
        /// 卡读头状态的DAO
        /// </summary>
        private CardReaderStatusDao _cardReaderStatusDao;
        /// <summary>
        /// 卡读头状态的DAO
        /// </summary>
        private CardReaderStatusDao CardReaderStatusDao
        {
            // Creates the status DAO on first access and caches it in _cardReaderStatusDao for the
            // life of this instance.
            get
            {
                if (null == _cardReaderStatusDao)
                {
                    _cardReaderStatusDao = ObjectFactory.GetDao<CardReaderStatusDao>();
                }
                return _cardReaderStatusDao;
            }
        }

        /// <summary>
        /// 获取卡读头的状态
        /// </summary>
        /// <param name="seqNo">序列号</param>
        /// <returns>卡读头状态</returns>
        public CardReaderStatusModel GetStatus(int seqNo)
        {
            return CardReaderStatusDao.GetStatus(seqNo);
        }

        /// <summary>
        /// 获取最后的状态
        /// </summary>
        /// <param name="cardReaderNo">卡读头编号</param>
        /// <returns>卡读头的状态</returns>
        public CardReaderStatusModel GetLastStatusByCardReaderNo(string cardReaderNo)
        {
            // Returns one latest status for a single reader. GetLastStatusList instead returns the
            // latest status of every reader matching a condition.
            return CardReaderStatusDao.GetLastStatusByCardReaderNo(cardReaderNo);
        }

        /// <summary>
        /// 获取最后的状态
        /// </summary>
        /// <param name="deviceID">接口板ID</param>
        /// <returns>卡读头的状态</returns>
        public CardReaderStatusModel GetLastStatusByDeviceID(int deviceID)
        {
            return CardReaderStatusDao.GetLastStatusByDeviceID(deviceID);
        }

        /// <summary>
        /// 获取最后一次同步的数据
        /// </summary>
        /// <param name="condition">条件</param>
        /// <returns>最后一次同步的数据</returns>
        public List<CardReaderStatusModel> GetLastStatusList(CardReaderStatusConditionModel condition)
        {
            return CardReaderStatusDao.GetLastStatusList(condition);
        }

        /// <summary>
        /// 获取卡读头的状态列表
        /// </summary>
        /// <param name="cardReaderNo">卡读头编号</param>
        /// <returns>卡读头的状态列表</returns>
        public List<CardReaderStatusModel> GetStatusListByCardReaderNo(string cardReaderNo)
        {
            return CardReaderStatusDao.GetStatusListByCardReaderNo(cardReaderNo);
        }

        /// <summary>
        /// 获取卡读头的状态列表
        /// </summary>
        /// <param name="deviceID">接口板ID</param>
        /// <returns>卡读头的状态列表</returns>
        public List<CardReaderStatusModel> GetStatusListByDeviceID(int deviceID)
        {
            return CardReaderStatusDao.GetStatusListByDeviceID(deviceID);
        }

        /// <summary>
        /// 获取卡读头的状态列表
        /// </summary>
        /// <param name="condition">条件</param>
        /// <returns>卡读头的状态列表</returns>
        public List<CardReaderStatusModel> GetStatusList(CardReaderStatusConditionModel condition)
        {
            return CardReaderStatusDao.GetStatusList(condition);
        }
    }
}
