using System.Collections.Generic;

namespace tordenia.os.Park.Order {
    /// <summary>
    /// 退款订单DAO接口
    /// </summary>
    public partial interface RefundOrderDao {
    }
}
