using tordenia.os.Common;
using tordenia.os.Util;
using System.Data.SqlClient;

namespace tordenia.os.Park.Deal
{
    /// <summary>
    /// DAO for platform orders, keyed by order number. Callers can use ExistPlatformBill to choose
    /// between Add and Update.
    /// </summary>
    public interface PlatformBillDao
    {
        /// <summary>
        /// 判断订单数据是否已存储
        /// </summary>
        /// <param name="orderNo">订单</param>
        bool ExistPlatformBill(string orderNo);

        /// <summary>
        /// 根据订单号订单数据
        /// </summary>
        PlatformBillModel GetPlatformBillByOrderNo(string orderNo);

        /// <summary>
        /// 入库订单数据
        /// </summary>
        /// <param name="model">订单数据</param>
        bool AddPlatformBill(PlatformBillModel model);

        /// <summary>
        /// 修改订单数据
        /// </summary>
        /// <param name="model">订单数据</param>
        bool UpdatePlatformBill(PlatformBillModel model);

    }
}
