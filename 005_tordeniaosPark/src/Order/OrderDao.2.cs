using System;
using System.Collections.Generic;
using tordenia.os.Util;
using tordenia.os.Common;

namespace tordenia.os.Park.Order {
    /// <summary>
    /// 订单DAO接口
    /// </summary>
    public partial interface OrderDao {
    }
}
