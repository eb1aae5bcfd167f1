using System.Collections.Generic;
using tordenia.os.Common;

namespace tordenia.os.Park.Order
{
    /// <summary>
    /// 待生成账单消费订单数据接口
    /// 订单DAO接口
    /// </summary>
    public interface ShoppingBillOrderDao
    {
        /// <summary>
        /// 将数据插入待生成账单消费订单数据
        /// </summary>
        /// <param name="billOrderModel">待生成账单消费订单数据</param>
        /// <returns>影响数</returns>
        int InsertShoppingBillOrder(ShoppingBillOrderModel billOrderModel);

        /// <summary>
        /// 删除待生成账单消费数据
        /// </summary>
        /// <returns>影响数</returns>
        int DeleteShoppingBillOrder(int areaID, string orderNo);

        /// <summary>
        /// 获取所有待生成账单消费数据
        /// </summary>
        /// <returns>待生成账单消费数据列表</returns>
        List<ShoppingBillOrderModel> GetShoppingBillOrderList(int areaID, string orderNo);
    }
}
