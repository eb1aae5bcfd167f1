using System.Collections.Generic;
using System.ServiceModel;

namespace tordenia.os.Park.Payment
{
    /// <summary>
    /// 运营商应付服务。
    /// </summary>
    [ServiceContract]
    public interface ApplyPaymentService
    {
        /// <summary>
        /// 获取指定数量的异常订单 列表
        /// </summary>
        /// <param name="count"></param>
        /// <returns></returns>
        List<ApplyPaymentModel> GetList(int count);

        /// <summary>
        ///根据账单ID获取预付费账单信息
        /// </summary>
        /// <param name="billID">账单ID</param>
        /// <returns></returns>
        [OperationContract]
        ApplyPaymentModel GetBeforePay(string billID);


        /// <summary>
        /// Only GetBeforePay on this contract has OperationContract. The rest are in-process only.
        /// </summary>
        List<ApplyPaymentModel> GetAbnormalBillList();

        #region 编写时间2019/4/5，为了解决远程操作车牌卡，补单record_state为1的问题，添加。
        /// <summary>
        /// Same signature as AfterPayDao.Update.
        /// </summary>
        int Update(AfterPayModel model, DeductPaymentModel deductPayment);
        /// <summary>
        /// Same signature as ApplyPaymentDao.AddDeductPayment.
        /// </summary>
        int AddDeductPayment(DeductPaymentModel deductPayment);
        /// <summary>
        /// afterAutoId identifies the after-pay or supplementary record whose send failed.
        /// </summary>
        bool UpdateSendFailure(long afterAutoId, DeductPaymentModel deductPayment);
        #endregion

        /// <summary>
        /// Operator-side update of supplementary bill data.
        /// </summary>
        bool UpdateAbnormalBill(AfterPayModel model);

        /// <summary>
        /// Returns the after-pay records that ended abnormally.
        /// </summary>
        List<AfterPayModel> GetAfterPayHistoryList();

        /// <summary>
        /// Updates an abnormal after-pay record together with its deduction.
        /// </summary>
        bool UpdateAfterPayHistory(AfterPayModel model, DeductPaymentModel deductPayment);

        /// <summary>
        /// Updates an after-pay record together with its deduction.
        /// </summary>
        bool UpdateAfterPay(AfterPayModel model, DeductPaymentModel deductPayment);
    }
}
