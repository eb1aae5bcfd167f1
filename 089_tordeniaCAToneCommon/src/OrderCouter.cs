/*
 * Pairs an order with an expiry moment. Validate reports true while the current local time is at
 * or before ExpireTime, so the boundary instant still passes.
 */
using System;
using System.Web;
using tordenia.CATone.WSModel;

namespace tordenia.CATone.Common
{
    /// <summary>
    /// 订单请求计时器
    /// </summary>
    public class OrderCouter
    {
        /// <summary>
        /// 临时订单
        /// </summary>
        public OrderModel Order { get; private set; }
        /// <summary>
        /// 订单过期时间
        /// </summary>
        public DateTime ExpireTime { get; private set; }

        public OrderCouter(OrderModel order, DateTime expireTime)
        {
            Order = order;
            ExpireTime = expireTime;
        }

        /// <summary>
        /// true表示通过验证
        /// </summary>
        public bool Validate()
        {
            // Compared against local DateTime.Now, so expireTime must be built in local time for
            // the window to be right.
            return DateTime.Now <= ExpireTime;
        }
    }
}
