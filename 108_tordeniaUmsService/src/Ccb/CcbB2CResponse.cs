/*
 * Data contracts for B2C call responses. A shared base carries the result, order id, error code
 * and message, and signature under upper-case wire names. The KnownType list lets the serializer
 * resolve the query, pay and void-payment subclasses wherever the base type is declared.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.UmsService.Ccb
{
    [Serializable, DataContract, KnownType(typeof(CcbB2CQueryResponse)), KnownType(typeof(CcbB2CPayResponse)), KnownType(typeof(CcbB2CVoidPaymentResponse))]
    public class CcbB2CResponse
    {
        public CcbB2CResponse()
        {
        }

        /// <summary>
        /// Builds an error-only response, leaving Result, OrderId and Sign null.
        /// </summary>
        public CcbB2CResponse(string errCode, string errMsg)
        {
            ErrCode = errCode;
            ErrMsg = errMsg;
        }

        [DataMember(Name = "RESULT")]
        public string Result { get; set; }

        [DataMember(Name = "ORDERID")]
        public string OrderId { get; set; }

        [DataMember(Name = "ERRCODE")]
        public string ErrCode { get; set; }

        [DataMember(Name = "ERRMSG")]
        public string ErrMsg { get; set; }

        [DataMember(Name = "SIGN")]
        public string Sign { get; set; }
    }

    [DataContract]
    public class CcbB2CVoidPaymentResponse : CcbB2CResponse
    {
        [DataMember(Name = "RECALL")]
        public string Recall { get; set; }
    }
}
