using System.Collections.Generic;
using tordenia.os.Pub;
using tordenia.os.Common;
namespace tordenia.os.Park.Payment
{
    /// <summary>
    /// 支付请求信息操作接口
    /// 运营商应付接口。
    /// </summary>
    public interface ApplyPaymentDao
    {
        /// <summary>
        /// 保存代扣申请的数据
        /// </summary>
        int AddDeductPayment(DeductPaymentModel deductPayment);

        /// <summary>
        /// 获取支付请求的数据
        /// </summary>
        List<ApplyPaymentModel> GetList(int count);

        /// <summary>
        /// 获取支付请求后的数据
        /// </summary>
        ApplyPaymentModel GetBeforePay(string billID);

        /// <summary>
        /// 获取异常账单列表中已说明数据
        /// </summary>
        List<ApplyPaymentModel> GetAbnormalBillList();
    }
}
