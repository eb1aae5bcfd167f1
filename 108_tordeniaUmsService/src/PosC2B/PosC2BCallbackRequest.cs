/*
 * Adds bill-level callback fields on top of PosC2BRequest, mapped to camelCase wire names, plus
 * one nested PosC2BBillPayment object for the payment detail. Every member sets EmitDefaultValue =
 * false, so null fields are omitted when serialized. Fields absent from incoming data simply stay
 * null. All values, amounts and times included, are kept as strings with no parsing.
 */
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using tordenia.Util;
using tordenia.UmsService.Ums;

namespace tordenia.UmsService.PosC2B
{
    [DataContract]
    public class PosC2BCallbackRequest : PosC2BRequest
    {
        private string _createTime;
        [DataMember(Name = "createTime", EmitDefaultValue = false)]
        public string CreateTime
        {
            get { return _createTime; }
            set { _createTime = value; }
        }

        private string _billStatus;
        [DataMember(Name = "billStatus", EmitDefaultValue = false)]
        public string BillStatus
        {
            get { return _billStatus; }
            set { _billStatus = value; }
        }

        private string _billDesc;
        [DataMember(Name = "billDesc", EmitDefaultValue = false)]
        public string BillDesc
        {
            get { return _billDesc; }
            set { _billDesc = value; }
        }

        /// <summary>
        /// totalAmount is a string, so any conversion to a number happens elsewhere. A missing
        /// value stays null rather than becoming zero.
        /// </summary>
        private string _totalAmount;
        [DataMember(Name = "totalAmount", EmitDefaultValue = false)]
        public string TotalAmount
        {
            get { return _totalAmount; }
            set { _totalAmount = value; }
        }

        /// <summary>
        /// The wire name uses upper-case QR (billQRCode); renaming it would stop the member from
        /// matching incoming data.
        /// </summary>
        private string _billQrCode;
        [DataMember(Name = "billQRCode", EmitDefaultValue = false)]
        public string BillQRCode
        {
            get { return _billQrCode; }
            set { _billQrCode = value; }
        }

        private string _memberId;
        [DataMember(Name = "memberId", EmitDefaultValue = false)]
        public string MemberId
        {
            get { return _memberId; }
            set { _memberId = value; }
        }

        private string _counterNo;
        [DataMember(Name = "counterNo", EmitDefaultValue = false)]
        public string CounterNo
        {
            get { return _counterNo; }
            set { _counterNo = value; }
        }

        private string _merName;
        [DataMember(Name = "merName", EmitDefaultValue = false)]
        public string MerName
        {
            get { return _merName; }
            set { _merName = value; }
        }

        private string _memo;
        [DataMember(Name = "memo", EmitDefaultValue = false)]
        public string Memo
        {
            get { return _memo; }
            set { _memo = value; }
        }

        /// <summary>
        /// Nested contract. When the callback has no billPayment object this stays null, so readers
        /// must check it before use.
        /// </summary>
        private PosC2BBillPayment _billPayment;
        [DataMember(Name = "billPayment", EmitDefaultValue = false)]
        public PosC2BBillPayment BillPayment
        {
            get { return _billPayment; }
            set { _billPayment = value; }
        }

        /// <summary>
        /// Only chains to the base constructor; the data-contract serializer does not call it when
        /// reading a callback.
        /// </summary>
        public PosC2BCallbackRequest()
            : base()
        {
                
        }
    }
}
