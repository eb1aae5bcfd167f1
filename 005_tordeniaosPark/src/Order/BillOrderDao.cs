using System.Collections.Generic;
using tordenia.os.Common;

namespace tordenia.os.Park.Order
{
    /// <summary>
    /// 待生成账单订单数据接口
    /// 订单DAO接口
    /// </summary>
    public interface BillOrderDao
    {
        /// <summary>
        /// 将数据插入待生成账单订单数据
        /// </summary>
        /// <param name="billOrderModel">待生成账单订单数据</param>
        /// <returns>影响数</returns>
        int InsertBillOrder(BillOrderModel billOrderModel);

        /// <summary>
        /// 删除待生成账单数据
        /// </summary>
        /// <returns>影响数</returns>
        int DeleteBillOrder(int areaID, string orderNo);

        /// <summary>
        /// 获取所有待生成账单数据
        /// </summary>
        /// <returns>待生成账单数据列表</returns>
        List<BillOrderModel> GetBillOrderList(int areaID, string orderNo);
    }
}
