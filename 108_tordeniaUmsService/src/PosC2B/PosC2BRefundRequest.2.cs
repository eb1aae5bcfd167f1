/*
 * Refund request for the POS C2B interface. It fixes the message type to "bills.refund" and the
 * institution id to "QRPAYDEFAULT", and adds an amount and a description.
 */
namespace tordenia.UmsService.PosC2B
{
    using System;
    using System.Runtime.Serialization;

    [DataContract]
    public class PosC2BRefundRequest : PosC2BRequest
    {
        private int refundAmount;
        private string refundDesc;

        /// <summary>
        /// Calls the parameterless base constructor, so the two fixed values are assigned
        /// afterwards through base properties; all other fields are left for the caller.
        /// </summary>
        public PosC2BRefundRequest()
        {
            base.MsgType = "bills.refund";
            base.InstMid = "QRPAYDEFAULT";
        }

        public PosC2BRefundRequest(string msgSrc, DateTime requestTimestamp, string mid, string tid, string billNo, DateTime billDate) : base(msgSrc, "bills.refund", requestTimestamp, mid, tid, "QRPAYDEFAULT", billNo, billDate)
        {
        }

        /// <summary>
        /// Passes null for msgSrc and the fixed "bills.refund" message type, like the other
        /// constructors.
        /// </summary>
        public PosC2BRefundRequest(DateTime requestTimestamp, string mid, string tid, string billNo, DateTime billDate) : base(null, "bills.refund", requestTimestamp, mid, tid, "QRPAYDEFAULT", billNo, billDate)
        {
        }

        /// <summary>
        /// Set after construction; PosC2BTradeBusiness.Refund fills it from its refundAmount
        /// argument before the request is signed.
        /// </summary>
        [DataMember(Name="refundAmount")]
        public int RefundAmount
        {
            get { return this.refundAmount; }
            set { this.refundAmount = value; }
        }

        [DataMember(Name="refundDesc")]
        public string RefundDesc
        {
            get { return this.refundDesc; }
            set { this.refundDesc = value; }
        }
    }
}
