/*
 * Base reply for CCB B2C operations, carrying result, order id, error code, error message and
 * signature under upper-case wire names. The KnownType list lets DataContractSerializer accept the
 * pay, query and void-payment subtypes wherever this base type is declared.
 */
namespace tordenia.UmsService.Ccb
{
    using System;
    using System.Runtime.Serialization;

    [Serializable, KnownType(typeof(CcbB2CPayResponse)), KnownType(typeof(CcbB2CQueryResponse)), KnownType(typeof(CcbB2CVoidPaymentResponse)), DataContract]
    public class CcbB2CResponse
    {
        private string result;
        private string orderId;
        private string errCode;
        private string errMsg;
        private string sign;

        public CcbB2CResponse()
        {
        }

        /// <summary>
        /// Builds a failure reply locally with only the error fields set; Result, OrderId and Sign
        /// stay null.
        /// </summary>
        public CcbB2CResponse(string errCode, string errMsg)
        {
            this.ErrCode = errCode;
            this.ErrMsg = errMsg;
        }

        [DataMember(Name="RESULT")]
        public string Result
        {
            get { return this.result; }
            set { this.result = value; }
        }

        [DataMember(Name="ORDERID")]
        public string OrderId
        {
            get { return this.orderId; }
            set { this.orderId = value; }
        }

        [DataMember(Name="ERRCODE")]
        public string ErrCode
        {
            get { return this.errCode; }
            set { this.errCode = value; }
        }

        [DataMember(Name="ERRMSG")]
        public string ErrMsg
        {
            get { return this.errMsg; }
            set { this.errMsg = value; }
        }

        [DataMember(Name="SIGN")]
        public string Sign
        {
            get { return this.sign; }
            set { this.sign = value; }
        }
    }
}
