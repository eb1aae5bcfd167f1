/*
 * Response to a pre-payment order request; it adds the parking order number to the ParkRes result.
 */
using System.Runtime.Serialization;

namespace ALROREN.Pub.TelneVia
{
    /// <summary>
    /// 预缴费预下单返回
    /// </summary>
    [DataContract]
    public class AddAfterPayOrderRes:ParkRes
    {
        public AddAfterPayOrderRes()
        { }
        /// <summary>
        /// Passes the code and message to ParkRes, for replies built without an order number.
        /// </summary>
        public AddAfterPayOrderRes(int code, string msg) : base(code, msg) { }
        private string _orderNo;
        /// <summary>
        /// 临停缴费单号Max64
        /// </summary>
        [DataMember(Name = "orderNo")]
        public string OrderNo
        {
            get { return _orderNo; }
            set { _orderNo = value; }
        }
    }
}
