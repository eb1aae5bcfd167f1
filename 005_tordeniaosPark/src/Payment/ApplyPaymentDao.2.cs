using System.Collections.Generic;

namespace tordenia.os.Park.Payment
{
    /// <summary>
    /// 运营商应付接口。
    /// </summary>
    public interface ApplyPaymentDao
    {
        /// <summary>
        /// Adds a deduction record. The int result comes from the implementation.
        /// </summary>
        int AddDeductPayment(DeductPaymentModel deductPayment);

        /// <summary>
        /// 获取指定数量 的 异常订单
        /// </summary>
        /// <param name="count"></param>
        /// <returns></returns>
        List<ApplyPaymentModel> GetList(int count);

        /// <summary>
        /// billID is a string key for the prepaid bill.
        /// </summary>
        ApplyPaymentModel GetBeforePay(string billID);

        /// <summary>
        /// Returns every abnormal bill, with no cap. GetList takes a count instead.
        /// </summary>
        List<ApplyPaymentModel> GetAbnormalBillList();
    }
}
