/*
 * Serves payment-application operations by passing each call straight to one of two data-access
 * objects. Reads of lists, single bills and abnormal bills, and adding deduction records, go to
 * the application DAO. Updates of after-payment records and their history go to the after-payment
 * DAO. Each DAO is built through ObjectFactory on first use and then kept in a field. The
 * application DAO is resolved with the one-card type given to the constructor, or "1" by default,
 * while the after-payment DAO takes no type. No method adds checks, so null and failure handling
 * rest with the DAOs.
 */
using System.Collections.Generic;
using tordenia.os.Util;

namespace tordenia.os.Park.Payment
{
    /// <summary>
    /// 申请缴费Service实现
    /// </summary>
    public class ApplyPaymentBusiness : ApplyPaymentService
    {
        #region 成员变量
        
        /// <summary>
        /// 缴费申请DAO对象
        /// </summary>
        private AfterPayDao _AfterPayDao;
        /// <summary>
        /// 申请缴费DAO对象
        /// </summary>
        private ApplyPaymentDao _ApplyPaymentDao;

        /// <summary>
        /// 缴费申请DAO对象
        /// </summary>
        private AfterPayDao AfterPayDao
        {
            get
            {
                // Built only on first access, so creating the business object does no factory work
                // until a method needs this DAO.
                if (_AfterPayDao == null)
                {
                    _AfterPayDao = ObjectFactory.GetDao<AfterPayDao>();
                }
                return _AfterPayDao;
            }
        }

        /// <summary>
        /// 申请缴费DAO对象
        /// </summary>
        private ApplyPaymentDao ApplyPaymentDao
        {
            get
            {
                if (_ApplyPaymentDao == null)
                {
                    // _yktType is read only here, at first access, so the DAO matches the
                    // constructor argument. The cached DAO is never replaced, so another type
                    // needs another instance.
                    _ApplyPaymentDao = ObjectFactory.GetDao<ApplyPaymentDao>(_yktType);
                }
                return _ApplyPaymentDao;
            }
        }

        /// <summary>
        /// 一卡通类型
        /// </summary>
        private string _yktType = "1";
        
        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        public ApplyPaymentBusiness()
        {
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="yktType">一卡通内容</param>
        public ApplyPaymentBusiness(string yktType)
        {
            // The value is stored as given, even null or empty, and reaches the factory only when
            // the application DAO is first built.
            this._yktType = yktType;
        }

        /// <summary>
        /// 获取缴费申请列表
        /// </summary>
        /// <param name="count">记录条数</param>
        /// <returns>缴费申请对象</returns>
        public List<ApplyPaymentModel> GetList(int count)
        {
            // count is passed through unchanged, and the DAO decides how it limits the list.
            return this.ApplyPaymentDao.GetList(count);
        }
        
        /// <summary>
        /// 获取指定流水号的待缴费一条记录
        /// </summary>
        /// <param name="billID">流水id</param>
        /// <returns>缴费申请对象</returns>
        public ApplyPaymentModel GetBeforePay(string billID)
        {
            // billID is not checked here, so an empty or unknown ID is left to the DAO.
            return this.ApplyPaymentDao.GetBeforePay(billID);
        }
        
        /// <summary>
        /// 获取异常缴费列表
        /// </summary>
        /// <returns>异常缴费列表</returns>
        public List<ApplyPaymentModel> GetAbnormalBillList()
        {
            return this.ApplyPaymentDao.GetAbnormalBillList();
        }
        
        /// <summary>
        /// 更新缴费申请信息
        /// </summary>
        /// <param name="model">缴费申请信息</param>
        /// <param name="deductPayment">一卡通缴费信息</param>
        /// <returns>更新结果</returns>
        public int Update(AfterPayModel model, DeductPaymentModel deductPayment)
        {
            // Unlike the bool-returning updates below, this returns the DAO's integer result. The
            // model and the deduction record go together in one call.
            return this.AfterPayDao.Update(model, deductPayment);
        }

        /// <summary>
        /// 添加一卡通缴费信息
        /// </summary>
        /// <param name="deductPayment">一卡通缴费信息</param>
        /// <returns>添加结果</returns>
        public int AddDeductPayment(DeductPaymentModel deductPayment)
        {
            return this.ApplyPaymentDao.AddDeductPayment(deductPayment);
        }
        
        /// <summary>
        /// 更新缴费申请,发送失败方法
        /// </summary>
        /// <param name="afterAutoId">缴费申请ID</param>
        /// <param name="deductPayment">一卡通缴费信息</param>
        /// <returns>更新结果(true：成功，false：失败)</returns>
        public bool UpdateSendFailure(long afterAutoId, DeductPaymentModel deductPayment)
        {
            // The application is identified by its numeric ID alone, with the deduction record
            // passed alongside.
            return this.AfterPayDao.UpdateSendFailure(afterAutoId, deductPayment);
        }

        /// <summary>
        /// 更新异常缴费信息
        /// </summary>
        /// <param name="model">缴费申请信息</param>
        /// <returns>更新结果(true：成功，false：失败)</returns>
        public bool UpdateAbnormalBill(AfterPayModel model)
        {
            return this.AfterPayDao.UpdateAbnormalBill(model);
        }
        
        /// <summary>
        /// 获取异常缴费ListByHour
        /// </summary>
        /// <returns>异常缴费列表</returns>
        public List<AfterPayModel> GetAfterPayHistoryList()
        {
            // Reads through the after-payment DAO, not the application DAO that
            // GetAbnormalBillList uses.
            return this.AfterPayDao.GetAfterPayHistoryList();
        }
        
        /// <summary>
        /// 更新异常缴费信息
        /// </summary>
        /// <param name="model">缴费申请信息</param>
        /// <param name="deductPayment">一卡通缴费信息</param>
        /// <returns>更新结果(true：成功，false：失败)</returns>
        public bool UpdateAfterPayHistory(AfterPayModel model,
                DeductPaymentModel deductPayment)
        {
            return this.AfterPayDao.UpdateAfterPayHistory(model, deductPayment);
        }

        /// <summary>
        /// 完成缴费
        /// </summary>
        /// <param name="model">缴费申请信息</param>
        /// <param name="deductPayment">一卡通缴费信息</param>
        /// <returns>更新结果(true：成功，false：失败)</returns>
        public bool UpdateAfterPay(AfterPayModel model, DeductPaymentModel deductPayment)
        {
            // Takes the same argument pair as Update and UpdateAfterPayHistory but goes to a
            // separate DAO method with a bool result.
            return this.AfterPayDao.UpdateAfterPay(model, deductPayment);
        }
    }
}
