/*
 * Data contract for the reply to a payment request. It adds plate, bill, amount, status, time,
 * order and paid-type fields to the shared ZenrerioWSResult. Members serialize under their
 * property names, since no Name is given.
 */
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Zenrerio
{
    /// <summary>
    /// 申请缴费返回结果
    /// </summary>
    [DataContract]
    public class ZenrerioApplyPaymentResult : ZenrerioWSResult
    {
        private string _plateNo;
        private string _billID;
        private int _shouldPay;
        private int _payStatus;
        private int _actualPay;
        private string _dealTime;
        private string _orderCode;
        /// <summary>
        /// Nullable, so a reply without a paid type stays null instead of reading as 0.
        /// </summary>
        private int? _paidType;

        public ZenrerioApplyPaymentResult()
            : base()
        {
        }

        /// <summary>
        /// Passes status and error code to the base constructor, for building failure replies
        /// without the payment fields.
        /// </summary>
        public ZenrerioApplyPaymentResult(string status, string errorCode)
            : base(status, errorCode)
        {
        }

        [DataMember]
        public string plateNo
        {
            get { return _plateNo; }
            set { _plateNo = value; }
        }

        [DataMember]
        public string billID
        {
            get { return _billID; }
            set { _billID = value; }
        }

        /// <summary>
        /// shouldPay and actualPay are whole numbers; no unit or scaling is applied here.
        /// </summary>
        [DataMember]
        public int shouldPay
        {
            get { return _shouldPay; }
            set { _shouldPay = value; }
        }

        [DataMember]
        public int payStatus
        {
            get { return _payStatus; }
            set { _payStatus = value; }
        }

        [DataMember]
        public int actualPay
        {
            get { return _actualPay; }
            set { _actualPay = value; }
        }

        [DataMember]
        public string dealTime
        {
            get { return _dealTime; }
            set { _dealTime = value; }
        }

        [DataMember]
        public string orderCode
        {
            get { return _orderCode; }
            set { _orderCode = value; }
        }

        [DataMember]
        public int? paidType
        {
            get { return _paidType; }
            set { _paidType = value; }
        }
    }
}
