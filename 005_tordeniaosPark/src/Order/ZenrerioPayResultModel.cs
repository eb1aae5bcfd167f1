/*
 * Holds the result data sent back to the client, with serialization attributes so one object can
 * be written by DataContractSerializer or by the serializers that honor Serializable. Each public
 * property simply reads and writes its private backing field, adding no checks or conversion.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Park.Order
{
    /// <summary>
    /// 回调返回客户端结果集Model
    /// </summary>
    [Serializable]
    [DataContract]
    public class ZenrerioPayResultModel
    {
        /// <summary>
        /// Times and identifiers other than requestId are kept as plain strings, so their format is
        /// whatever the producer wrote; this class never parses them.
        /// </summary>
        private long _requestId;
        private int _processStatus;
        private string _requestTimestamp;
        private string _plateNo;
        private string _billID;
        private string _billTime;
        private int _shouldPay;
        private int _payStatus;
        private int _actualPay;
        private string _dealTime;
        private string _orderCode;
        private int _paidType;
        private int _payType;

        /// <summary>
        /// An explicit parameterless constructor, so every field starts at its default until set.
        /// </summary>
        public ZenrerioPayResultModel() { }


        /// <summary>
        /// IsRequired makes DataContractSerializer fail a deserialization when this member is
        /// absent, and EmitDefaultValue writes it even when it holds 0 or null; every property here
        /// carries the same pair.
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public long requestId
        {
            get { return _requestId; }
            set { _requestId = value; }
        }

        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public int processStatus
        {
            get { return _processStatus; }
            set { _processStatus = value; }
        }

        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public string requestTimestamp
        {
            get { return _requestTimestamp; }
            set { _requestTimestamp = value; }
        }

        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public string plateNo
        {
            get { return _plateNo; }
            set { _plateNo = value; }
        }

        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public string billID
        {
            get { return _billID; }
            set { _billID = value; }
        }

        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public string billTime
        {
            get { return _billTime; }
            set { _billTime = value; }
        }

        /// <summary>
        /// The amount fields are integers, so any fractional value cannot be stored in them.
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public int shouldPay
        {
            get { return _shouldPay; }
            set { _shouldPay = value; }
        }

        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public int payStatus
        {
            get { return _payStatus; }
            set { _payStatus = value; }
        }

        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public int actualPay
        {
            get { return _actualPay; }
            set { _actualPay = value; }
        }

        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public string dealTime
        {
            get { return _dealTime; }
            set { _dealTime = value; }
        }

        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public string orderCode
        {
            get { return _orderCode; }
            set { _orderCode = value; }
        }

        /// <summary>
        /// paidType and payType are separate members, each with its own backing field.
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public int paidType
        {
            get { return _paidType; }
            set { _paidType = value; }
        }

        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public int payType
        {
            get { return _payType; }
            set { _payType = value; }
        }
    }
}
