/*
 * Carries the order number for an order-status request; any other fields come from
 * LormetecDownRequest.
 */
namespace tordenia.os.Custom.Lormetec
{
    public class LormetecGetOrderStatusRequest : LormetecDownRequest
    {
        /// <summary>
        /// 订单ID
        /// </summary>
        private string _orderNo;
        /// <summary>
        /// 订单ID
        /// </summary>
        public string orderNo
        {
            get { return _orderNo; }
            set { _orderNo = value; }
        }
    }
}
