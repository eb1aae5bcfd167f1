/*
 * Wraps BusinessSetDao calls for merchant records, such as password changes, updates, discount
 * top-ups and single-record reads. Every public method runs inside try/catch. It logs the caught
 * exception with the merchant ID through the root logger, then throws a new plain Exception that
 * carries only the message, so callers never see the original exception type. The DAO is created
 * lazily by ObjectFactory and reused afterwards. Only the password change has logic of its own: it
 * reads the stored record before any write.
 */
using System;
using System.Data.SqlClient;
using System.Data.Common;

using tordenia.os.Common;
using tordenia.os.Util;


namespace tordenia.os.Park.BusinessSet
{
	/// <summary>
	/// BusinessSetBusiness 的摘要说明。
	/// </summary>
	public class BusinessSetBusiness : BusinessSetService
	{
		/// <summary>
		/// Stays null until the BusinessSetDao property is first read.
		/// </summary>
		private BusinessSetDao _businessSetDao;
		private BusinessSetDao BusinessSetDao
		{
			get
			{
				if (_businessSetDao == null)
				{
					_businessSetDao = ObjectFactory.GetDao<BusinessSetDao>();
				}
				return _businessSetDao;
			}
		}

		/// <summary>
		/// 修改密码
		/// </summary>
		/// <returns>0 - 成功, <0 失败</returns>
		public int ChangePassword(int businessID, string oldPassword, string newPassword)
		{
			try
			{
				int nRet = 0;
				// Goes through GetBusinessSet, so a failing lookup is logged there and then logged
				// again by this method's catch before being wrapped a second time.
				BusinessSetModel businessSetModel = this.GetBusinessSet(businessID);
				// -999 means no merchant exists with this ID, and -998 below means the old
				// password did not match; otherwise the DAO's own result is returned unchanged.
				if (businessSetModel == null)
				{
					nRet = -999;
				}
				else
				{
					// Plain ordinal string comparison against the stored Psw, so matching is exact
					// and case-sensitive; for example, a stored "Ab1" and a given "ab1" yields
					// -998.
					if (businessSetModel.Psw != oldPassword)
						nRet = -998;
					else
						nRet = BusinessSetDao.ChangePassword(businessID, newPassword);
				}
				return nRet;
			}
			catch (Exception x)
			{
				Logger.GetRoot().Error(string.Format("修改商家【{0}】密码时出现错误。", businessID), x);
				throw new Exception(string.Format("修改商家【{0}】密码时出现错误。", businessID));
			}
		}

		/// <summary>
		/// 更新商家
		/// </summary>
		/// <returns>0 - 成功, <0 失败</returns>
		public int UpdateBusinessSet(BusinessSetModel businessSet)
		{
			try
			{
				return BusinessSetDao.UpdateBusinessSet(businessSet);
			}
			catch (Exception x)
			{
				Logger.GetRoot().Error(string.Format("更新商家信息【{0}】时出现错误。", businessSet.BusinessID), x);
				throw new Exception(string.Format("更新商家信息【{0}】时出现错误。", businessSet.BusinessID));
			}
		}

        #region BP2.3 新发布服务器

        /// <summary>
        /// 商家增加赠送金额
        /// </summary>
        /// <returns>0 - 成功, <0 失败</returns>
        public int AddDiscountAmount(int businessID, int discountAmount)
        {
            try
            {
                return BusinessSetDao.AddDiscountAmount(businessID, discountAmount);
            }
            catch (Exception x)
            {
                Logger.GetRoot().Error(string.Format("为商家【{0}】增加赠送金额时出现错误。", businessID), x);
                throw new Exception(string.Format("为商家【{0}】增加赠送金额时出现错误。", businessID));
            }

        }
        /// <summary>
        /// 商家增加赠送时间
        /// </summary>
        /// <returns>0 - 成功, <0 失败</returns>
        public int AddDiscountTime(int businessID, int discountTime)
        {
            try
            {
                return BusinessSetDao.AddDiscountTime(businessID, discountTime);
            }
            catch (Exception x)
            {
                Logger.GetRoot().Error(string.Format("为商家【{0}】增加赠送时间时出现错误。", businessID), x);
                throw new Exception(string.Format("为商家【{0}】增加赠送时间时出现错误。", businessID));
            }
        }

        /// <summary>
        /// 获取商家信息
        /// </summary>
        /// <returns>商家信息</returns>
        public BusinessSetModel GetBusinessSet(int businessID)
        {
            try
            {
                return BusinessSetDao.GetBusinessSet(businessID);
            }
            catch (Exception x)
            {
                Logger.GetRoot().Error(string.Format("获取商家信息【{0}】时出现错误。", businessID), x);
                throw new Exception(string.Format("获取商家信息【{0}】时出现错误。", businessID));
            }

        }

        #endregion
    }

}
