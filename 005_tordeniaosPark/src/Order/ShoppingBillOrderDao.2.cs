using System.Collections.Generic;

namespace tordenia.os.Park.Order
{
    /// <summary>
    /// 订单DAO接口
    /// </summary>
    public interface ShoppingBillOrderDao
    {

        /// <summary>
        /// 添加订单
        /// </summary>
        /// <param name="billOrderModel">订单</param>
        /// <returns></returns>
        int InsertShoppingBillOrder(ShoppingBillOrderModel billOrderModel);


        /// <summary>
        /// 删除订单
        /// </summary>
        /// <param name="areaID">路段编号</param>
        /// <param name="orderNo">订单编号</param>
        /// <returns></returns>
        int DeleteShoppingBillOrder(int areaID, string orderNo);


        /// <summary>
        /// 根据路段和订单号
        /// </summary>
        /// <param name="areaID">路段编号</param>
        /// <param name="orderNo">订单编号</param>
        /// <returns></returns>
        List<ShoppingBillOrderModel> GetShoppingBillOrderList(int areaID, string orderNo);
    }
}
