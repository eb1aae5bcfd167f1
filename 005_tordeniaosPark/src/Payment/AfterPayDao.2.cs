using System.Collections.Generic;

namespace tordenia.os.Park.Payment
{
    /// <summary>
    /// 后付费接口。
    /// </summary>
    public interface AfterPayDao
    {
        /// <summary>
        /// Updates an after-pay record together with its deduction in one call. It returns a count,
        /// not a bool.
        /// </summary>
        int Update(AfterPayModel model, DeductPaymentModel deductPayment);

        /// <summary>
        /// 更新发送失败的 后付费、补单订单 信息。
        /// </summary>
        /// <param name="afterAutoId">后付费订单/服务器补单是否 发送成功的标识。</param>
        /// <param name="deductPayment"></param>
        /// <returns></returns>
        bool UpdateSendFailure(long afterAutoId, DeductPaymentModel deductPayment);

        /// <summary>
        /// 运营商更新补单数据
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        bool UpdateAbnormalBill(AfterPayModel model);

        /// <summary>
        /// 获取后付费异常订单
        /// </summary>
        /// <returns></returns>
        List<AfterPayModel> GetAfterPayHistoryList();

        /// <summary>
        /// 更新后付费异常订单和对应的扣款订单
        /// </summary>
        /// <param name="model"></param>
        /// <param name="deductPayment"></param>
        /// <returns></returns>
        bool UpdateAfterPayHistory(AfterPayModel model,DeductPaymentModel deductPayment);

        /// <summary>
        /// 更新后付费和对应的扣款
        /// <param name="model"></param>
        /// <param name="deductPayment"></param>
        /// <returns></returns>
        bool UpdateAfterPay(AfterPayModel model, DeductPaymentModel deductPayment);
    }
}
