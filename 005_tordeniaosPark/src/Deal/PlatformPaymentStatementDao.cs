using tordenia.os.Common;
using tordenia.os.Util;
using System.Data.SqlClient;

namespace tordenia.os.Park.Deal
{
    /// <summary>
    /// DAO for platform stored-value and deduction statements, keyed by sub-order number. Exist
    /// lets callers choose Add or Update and so avoid storing the same sub-order twice.
    /// </summary>
    public interface PlatformPaymentStatementDao
    {
        /// <summary>
        /// 判断子订单是否已存储
        /// </summary>
        /// <param name="orderNo">子订单</param>
        bool ExistPlatformPaymentStatement(string orderNo);

        /// <summary>
        /// 根据订单号获取储值/扣费记录
        /// </summary>
        PlatformPaymentStatementModel GetPlatformPaymentStatementByOrderNo(string orderNo);

        /// <summary>
        /// 入库储值/扣费记录
        /// </summary>
        /// <param name="model">交易记录</param>
        bool AddPlatformPaymentStatement(PlatformPaymentStatementModel model);

        /// <summary>
        /// 修改储值/扣费记录
        /// </summary>
        /// <param name="model">交易记录</param>
        bool UpdatePlatformPaymentStatement(PlatformPaymentStatementModel model);
    }
}
