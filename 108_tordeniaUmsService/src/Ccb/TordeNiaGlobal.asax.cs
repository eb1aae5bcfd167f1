/*
 * Data-contract types for Ccb requests and responses. CcbB2CRequest holds the merchant, POS,
 * branch and order identifiers, with MERFLAG preset to "1", and CcbB2CVoidPaymentRequest adds
 * TXCODE and QRCODETYPE. CcbNoPswResponse carries trace id, error code, message and sign, and
 * CcbNoPswPayResponse adds result, order id and amount. Its From method maps an outreach query
 * result onto that reply. KnownType attributes on both base classes let DataContractSerializer
 * accept the listed derived types where the base type is declared.
 */
using System;
using System.ServiceModel.Description;

namespace tordenia.UmsService.Ccb
{
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute()]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(global::tordenia.UmsService.Ccb.CcbB2CQueryRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(global::tordenia.UmsService.Ccb.CcbB2CPayRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(global::tordenia.UmsService.Ccb.CcbB2CVoidPaymentRequest))]
    public class CcbB2CRequest
    {
        [System.Runtime.Serialization.DataMemberAttribute(Name = "MERFLAG")]
        public string MerFlag { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Name = "MERCHANTID")]
        public string MerChantId { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Name = "POSID")]
        public string PosId { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Name = "TERMNO1")]
        public string TerMno1 { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Name = "TERMNO2")]
        public string TerMno2 { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Name = "BRANCHID")]
        public string BranchId { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Name = "ORDERID")]
        public string OrderId { get; set; }
        public CcbB2CRequest()
        {
            MerFlag = "1";
        }

        /// <summary>
        /// Chains to the parameterless constructor, so MerFlag is set before the identifiers are
        /// assigned.
        /// </summary>
        public CcbB2CRequest(string merChantId, string posId, string branchId,
            string orderId)
            : this()
        {
            MerChantId = merChantId;
            PosId = posId;
            BranchId = branchId;
            OrderId = orderId;
        }
    }

    [System.Runtime.Serialization.DataContractAttribute()]
    public class CcbB2CVoidPaymentRequest : CcbB2CRequest
    {
        [System.Runtime.Serialization.DataMemberAttribute(Name = "TXCODE")]
        public string TxCode { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Name = "QRCODETYPE")]
        public int QrcodeType { get; set; }
        public CcbB2CVoidPaymentRequest()
        {
            TxCode = "PAY103";
        }

        /// <summary>
        /// This constructor calls the four-argument base constructor rather than this(), so TxCode
        /// must be assigned again here. Without that line it would stay null on this path.
        /// </summary>
        public CcbB2CVoidPaymentRequest(string merChantId, string posId,
            string branchId, string orderId, int qrcodeType) :
            base(merChantId, posId, branchId, orderId)
        {
            TxCode = "PAY103";
            QrcodeType = qrcodeType;
        }
    }

    [System.Serializable]
    [System.Runtime.Serialization.KnownType(typeof(CcbNoPswPreQueryResponse))]
    [System.Runtime.Serialization.KnownType(typeof(CcbNoPswPayResponse))]
    [System.Runtime.Serialization.DataContractAttribute()]
    public class CcbNoPswResponse
    {
        [System.Runtime.Serialization.DataMemberAttribute(Name = "TRACEID")]
        public string TraceId { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Name = "ERRORCODE")]
        public string ErrCode { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Name = "ERRORMSG")]
        public string ErrMsg { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Name = "SIGN")]
        public string Sign { get; set; }
        public CcbNoPswResponse()
        {
        }

        /// <summary>
        /// Builds an error reply; TraceId and Sign stay null.
        /// </summary>
        public CcbNoPswResponse(string errCode, string errMsg)
        {
            ErrCode = errCode;
            ErrMsg = errMsg;
        }
    }

    [System.Runtime.Serialization.DataContractAttribute()]
    public class CcbNoPswPayResponse : CcbNoPswResponse
    {
        [System.Runtime.Serialization.DataMemberAttribute(Name = "RESULT")]
        public string Result { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Name = "ORDERID")]
        public string OrderId { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Name = "AMOUNT")]
        public string Amount { get; set; }

        /// <summary>
        /// Converts a query result into a pay reply, choosing one of three cases. ErrCode "000000"
        /// with a List whose OrderStatus is 1 gives Result Y, an empty ErrCode, and the order
        /// number and amount. The same with any other OrderStatus gives U for both ErrCode and
        /// Result. Everything else gives Result N. Body must be non-null, since List is read
        /// through it.
        /// </summary>
        public static CcbNoPswPayResponse From(
            CcbOutreachQueryResponse queryResult)
        {
            var res = new CcbNoPswPayResponse();
            if (queryResult.ErrCode == "000000" &&
                queryResult.Body.List != null &&
                queryResult.Body.List.OrderStatus == 1)
            {
                res.ErrCode = "";
                res.Result = "Y";
                res.ErrMsg = "支付成功";
                res.OrderId = queryResult.Body.List.OrderNo;
                // F2 fixes two decimals, so a PaymentMoney of 12.5 becomes "12.50".
                res.Amount = queryResult.Body.List.PaymentMoney.ToString("F2");
            }
            else if (queryResult.ErrCode == "000000" &&
                     queryResult.Body.List != null &&
                     queryResult.Body.List.OrderStatus != 1)
            {
                res.ErrCode = "U";
                res.Result = "U";
                res.ErrMsg = "不确定是否支付成功，需要人工干预";
            }
            else
            {
                // A successful query with no List yields "N"; a failed query passes its own error
                // code through, e.g. "E001" stays "E001".
                res.ErrCode = queryResult.ErrCode == "000000"
                    ? "N"
                    : queryResult.ErrCode;
                res.Result = "N";
                res.ErrMsg = "支付失败";
            }
            return res;
        }
    }
}
