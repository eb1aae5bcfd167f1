using System.Collections.Generic;

namespace tordenia.os.Park.Order
{
    /// <summary>
    /// 订单DAO接口
    /// </summary>
    public interface BillOrderDao
    {

        /// <summary>
        /// 添加订单
        /// </summary>
        /// <param name="billOrderModel">订单</param>
        /// <returns></returns>
        int InsertBillOrder(BillOrderModel billOrderModel);


        /// <summary>
        /// 删除订单
        /// </summary>
        /// <param name="areaId">路段编号</param>
        /// <param name="orderNo">订单编号</param>
        /// <returns></returns>
        int DeleteBillOrder(int areaID, string orderNo);


        /// <summary>
        /// 获取订单
        /// </summary>
        /// <param name="areaId">路段编号</param>
        /// <param name="orderNo">订单编号</param>
        /// <returns></returns>
        List<BillOrderModel> GetBillOrderList(int areaID, string orderNo);
    }
}
