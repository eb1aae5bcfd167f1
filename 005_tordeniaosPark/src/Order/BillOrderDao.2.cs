using System.Collections.Generic;

namespace tordenia.os.Park.Order
{
    /// <summary>
    /// 订单DAO接口
    /// </summary>
    public partial interface BillOrderDao
    {
    }
}
