/*
 * Serves card-person records by passing each call straight to a CardInfoDao, which it asks
 * ObjectFactory for on first use and then keeps for the life of the object. Existence checks,
 * listing, single fetch, add, update and both kinds of delete go through that one DAO, and results
 * come back unchanged.
 */
using System.Collections.Generic;
using tordenia.os.Util;

namespace tordenia.os.Custom.TorbeVio.CardInfo
{
    public class CardInfoBusiness : CardInfoService
    {
        /// <summary>
        /// 卡人员信息dao
        /// </summary>
        private CardInfoDao _doorStatusDao = null;
        /// <summary>
        /// The DAO lives in _doorStatusDao despite that name. Every method below reaches it only
        /// through this property, so the first call of any of them creates it.
        /// </summary>
        private CardInfoDao CardInfoDao
        {
            get
            {
                if (_doorStatusDao == null)
                {
                    _doorStatusDao = ObjectFactory.GetDao<CardInfoDao>();        
                }

                return _doorStatusDao;
            }
        }

        /// <summary>
        /// 检查卡人员信息是否存在
        /// </summary>
        /// <param name="personId"></param>
        /// <returns></returns>
        public bool ExistsCardInfo(int personId)
        {
            return this.CardInfoDao.ExistsCardInfo(personId);
        }

        /// <summary>
        /// 卡人员信息列表
        /// </summary>
        /// <returns></returns>
        public List<CardInfoModel> GetCardInfoList()
        {
            return this.CardInfoDao.GetCardInfoList();
        }

        /// <summary>
        /// 获取卡人员信息
        /// </summary>
        /// <param name="personId"></param>
        /// <returns></returns>
        public CardInfoModel GetCardInfo(int personId)
        {
            return this.CardInfoDao.GetCardInfo(personId);
        }

        /// <summary>
        /// 添加卡人员信息
        /// </summary>
        /// <param name="cardInfo"></param>
        /// <returns></returns>
        public int AddCardInfo(CardInfoModel cardInfo)
        {
            return this.CardInfoDao.AddCardInfo(cardInfo);
        }


        /// <summary>
        /// 更新卡人员信息
        /// </summary>
        /// <param name="cardInfo"></param>
        /// <returns></returns>
        public int UpdateCardInfo(CardInfoModel cardInfo)
        {
            return this.CardInfoDao.UpdateCardInfo(cardInfo);
        }


        /// <summary>
        /// 删除卡人员信息
        /// </summary>
        /// <param name="deviceId"></param>
        /// <param name="identification"></param>
        /// <returns></returns>
        public int DeleteCardInfo(string deviceId, string identification)
        {
            // Deletes by device id and identification rather than by person id; the returned count
            // comes from the DAO unchanged.
            return this.CardInfoDao.DeleteCardInfo(deviceId, identification);
        }

        /// <summary>
        /// 删除卡人员信息
        /// </summary>
        /// <param name="personId"></param>
        /// <returns></returns>
        public int DeleteCardInfoByID(int personId)
        {
            // Calls the DAO's int overload of DeleteCardInfo, separate from the string pair used
            // by DeleteCardInfo above.
            return this.CardInfoDao.DeleteCardInfo(personId);
        }

    }
}
