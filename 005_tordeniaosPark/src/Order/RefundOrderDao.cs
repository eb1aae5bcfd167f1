using System.Collections.Generic;
using tordenia.os.Util;
using tordenia.os.Common;

namespace tordenia.os.Park.Order
{
    /// <summary>
    /// 退款订单接口
    /// 退款订单DAO接口
    /// </summary> 
    public interface RefundOrderDao
    {
        /// <summary>
        /// 根据订单编号查询退款订单信息
        /// </summary>
        /// <param name="orderNo">订单编号</param>
        RefundOrderModel GetRefundOrderByOrderNo(string orderNo);

        /// <summary>
        /// 添加自动退款至退款订单信息
        /// </summary>
        /// <param name="model"></param>
        bool AddRefundOrder(RefundOrderModel model);

        /// <summary>
        /// 更新自动退款至退款订单信息
        /// </summary>
        /// <param name="model"></param>
        bool UpdateRefundOrder(RefundOrderModel model);

        /// <summary>
        /// 获取退款订单条件列表
        /// </summary>
        /// <param name="userId">用户ID</param>
        /// <param name="condition">条件</param>
        List<RefundOrderConditionModel> GetRefundOrderList(int userId, RefundOrderConditionModel condition);

        /// <summary>
        /// 根据退款流水号获取退款信息
        /// </summary>
        /// <param name="refundNo">退款流水号</param>
        RefundOrderConditionModel GetRefundOrderByRefundNo(string refundNo);
    }
}
