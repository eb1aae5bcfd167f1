/*
 * Service layer that reads consumer discount settings for a business. It hands each query to a
 * DiscountSetDao, which it takes from ObjectFactory on first use and keeps for later calls. When a
 * query fails, the original exception is logged to the root logger, and a new exception with only
 * a message naming the business (and the discount ID) is thrown to the caller.
 */
using System;
using System.Collections.Generic;
using tordenia.os.Util;

namespace tordenia.os.Park.DiscountSet
{
    /// <summary>
    /// 消费折扣业务类
    /// </summary>
    public class DiscountSetBusiness : DiscountSetService
    {
        private DiscountSetDao _discountSetDao;

        private DiscountSetDao DiscountSetDao
        {
            get
            {
                // The DAO is created only when first needed and then reused by every later query
                // on this instance.
                if (_discountSetDao == null)
                {
                    _discountSetDao = ObjectFactory.GetDao<DiscountSetDao>();
                }
                return _discountSetDao;
            }
        }

        #region 查询

        /// <summary>
        /// 获取消费折扣设置列表
        /// </summary>
        /// <param name="businessID">商家ID</param>
        /// <returns>消费折扣设置列表</returns>
        public List<DiscountSetModel> GetDiscountSetList(int businessID)
        {
            try
            {
                return DiscountSetDao.GetDiscountSetList(businessID);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("获取商家【{0}】消费折扣设置列表时出现错误。", businessID), ex);
                // The thrown exception has no inner exception, so the original cause and stack
                // trace survive only in the log entry above.
                throw new Exception(string.Format("获取商家【{0}】消费折扣设置列表时出现错误。", businessID));
            }
        }

        /// <summary>
        /// 获取消费折扣设置信息
        /// </summary>
        /// <param name="businessID">商家ID</param>
        /// <param name="discountID">消费折扣ID</param>
        public DiscountSetModel GetDiscountSet(int businessID, int discountID)
        {
            try
            {
                return DiscountSetDao.GetDiscountSet(businessID, discountID);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("获取商家【{0}】消费折扣设置【{1}】时出现错误。", businessID, discountID), ex);
                throw new Exception(string.Format("获取商家【{0}】消费折扣设置【{1}】时出现错误。", businessID, discountID));
            }
        }

        #endregion
    }
}
