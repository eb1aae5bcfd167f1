using System.Collections.Generic;
using tordenia.os.Common;
using tordenia.os.Pub;
using tordenia.os.Util;

namespace tordenia.os.Park.Payment
{
    /// <summary>
    /// 后付费信息接口
    /// 后付费接口。
    /// </summary>
    public interface AfterPayDao
    {
        /// <summary>
        /// 更新后付费信息
        /// </summary>
        int Update(AfterPayModel model, DeductPaymentModel deductPayment);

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
        /// 获取后付费支付成功后需要插入到历史账单表的数据
        /// </summary>
        List<AfterPayModel> GetAfterPayHistoryList();

        /// <summary>
        /// 更新后付费历史账单
        /// </summary>
        bool UpdateAfterPayHistory(AfterPayModel model, DeductPaymentModel deductPayment);

        /// <summary>
        /// 更新后付费
        /// </summary>
        bool UpdateAfterPay(AfterPayModel model, DeductPaymentModel deductPayment);
    }
}
