using System.Collections.Generic;
using System.ServiceModel;
using tordenia.os.Common;

namespace tordenia.os.Park.Payment
{
    /// <summary>
    /// 支付请求操作相关接口
    /// </summary>
    [ServiceContract]
    public interface ApplyPaymentService
    {
        /// <summary>
        /// 获取支付请求的数据
        /// </summary>
        List<ApplyPaymentModel> GetList(int count);

        /// <summary>
        /// 获取支付请求后的数据
        /// </summary>
        [OperationContract]
        ApplyPaymentModel GetBeforePay(string billID);

        /// <summary>
        /// 获取异常账单中的待说明账单
        /// </summary>
        List<ApplyPaymentModel> GetAbnormalBillList();

        /// <summary>
        /// 更新停车后付费信息
        /// </summary>
        int Update(AfterPayModel model, DeductPaymentModel deductPayment);

        /// <summary>
        /// 保存代扣申请的数据
        /// </summary>
        int AddDeductPayment(DeductPaymentModel deductPayment);

        /// <summary>
        /// 指定账单的代扣信息状态是发送失败
        /// </summary>
        /// <param name="afterAutoId">账单的代扣信息流水编号</param>
        /// <param name="deductPayment">代扣信息表的数据</param>
        bool UpdateSendFailure(long afterAutoId, DeductPaymentModel deductPayment);

        /// <summary>
        /// 指定账单是异常
        /// </summary>
        /// <param name="model">异常的账单信息</param>
        bool UpdateAbnormalBill(AfterPayModel model);

        /// <summary>
        /// 获取后付费支付成功的账单数据
        /// </summary>
        List<AfterPayModel> GetAfterPayHistoryList();

        /// <summary>
        /// 更新后付费历史账单
        /// </summary>
        bool UpdateAfterPayHistory(AfterPayModel model, DeductPaymentModel deductPayment);

        /// <summary>
        /// 更新后付费账单
        /// </summary>
        bool UpdateAfterPay(AfterPayModel model, DeductPaymentModel deductPayment);
    }
}
