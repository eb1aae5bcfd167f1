using System.Collections.Generic;

namespace tordenia.os.Park.Order {
    /// <summary>
    /// 退款订单DAO接口
    /// </summary>
    public interface RefundOrderDao {
        
        /// <summary>
        /// 通过云停车订单号，查询该订单下是否存在退款订单
        /// </summary>
        /// <param name="areaId"></param>
        /// <param name="orderNo"></param>
        /// <returns></returns>
        RefundOrderModel GetRefundOrderByOrderNo(string orderNo);
        
        /// <summary>
        /// 新增退费记录
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        bool AddRefundOrder(RefundOrderModel model);

        /// <summary>
        /// 修改退款记录（根据退款订单号和用户编 号）
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        bool UpdateRefundOrder(RefundOrderModel model);

        /// <summary>
        /// 获取订单列表
        /// </summary>
        /// <param name="userId">用户编号</param>
        /// <param name="condition">查询条件</param>
        /// <returns></returns>
        List<RefundOrderConditionModel> GetRefundOrderList(int userId, RefundOrderConditionModel condition);


        /// <summary>
        /// 根据路段编号和退款单号查询退款单
        /// </summary>
        /// <param name="areaId"></param>
        /// <param name="refundNo"></param>
        /// <returns></returns>
        RefundOrderConditionModel GetRefundOrderByRefundNo(string refundNo);
    }
}
