/*
 * Refund payload placed in UmsParkingRefundRequest.Data, holding the plate, refund amount, refund
 * serial, platform order number and the callback address for asynchronous notice.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.UmsService.UmsParking
{
    [Serializable]
    [DataContract]
    public class UmsParkingRefundRequestData
    {
        private String _plateNumber;
        /// <summary>
        /// Stored as an int, so only whole-number amounts can be carried.
        /// </summary>
        private int _refundAmount;
        private String _refundId;
        private String _orderId;
        private String _refundCallback;

        /// <summary>
        /// 车牌号码
        /// </summary>
        [DataMember(Name = "plateNumber")]
        public String PlateNumber
        {
            get { return _plateNumber; }
            set { _plateNumber = value; }
        }

        /// <summary>
        /// 退款金额
        /// </summary>
        [DataMember(Name = "refundAmount")]
        public int RefundAmount
        {
            get { return _refundAmount; }
            set { _refundAmount = value; }
        }

        /// <summary>
        /// 退款流水号
        /// </summary>
        [DataMember(Name = "refundId")]
        public String RefundId
        {
            get { return _refundId; }
            set { _refundId = value; }
        }

        /// <summary>
        /// 平台侧订单号
        /// </summary>
        [DataMember(Name = "orderId")]
        public String OutTradeNo
        {
            // Exposed as OutTradeNo but serialized as "orderId"; NoPswRefund reads this property
            // again to build the follow-up refund query.
            get { return _orderId; }
            set { _orderId = value; }
        }

        /// <summary>
        /// 异步通知回调地址
        /// </summary>
        [DataMember(Name = "refundCallback")]
        public String RefundCallback
        {
            get { return _refundCallback; }
            set { _refundCallback = value; }
        }

        public UmsParkingRefundRequestData()
        {
        }

        /// <summary>
        /// The three leading strings are plate, order number and refund serial in that order, and
        /// amount comes before the callback; swapping two string arguments still compiles but sends
        /// the wrong values.
        /// </summary>
        public UmsParkingRefundRequestData(string carNo, string outTradeNo, string refundId, int amount, string refundCallback)
        {
            this.PlateNumber = carNo;
            this.OutTradeNo = outTradeNo;
            this.RefundId = refundId;
            this.RefundAmount = amount;
            this.RefundCallback = refundCallback;
        }
    }

}
