/*
 * Builds a UMS e-invoice request whose message type is fixed to "query", identified by the mid,
 * tid, bill number and bill date passed to the base.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.os.CATone.Invoice.Ums
{
    /// <summary>
    /// 查询电子发票结果
    /// </summary>
    [DataContract]
    public class UmsEInvoiceQueryRequest : UmsEInvoiceRequest
    {
        /// <summary>
        /// Sets only MsgType; the caller assigns the remaining request fields afterward.
        /// </summary>
        public UmsEInvoiceQueryRequest()
        {
            MsgType = "query";
        }
        public UmsEInvoiceQueryRequest(string msgSrc, DateTime requestTimestamp, string mid, string tid, 
            string billNo, DateTime billDate)
            : base(msgSrc, "query", requestTimestamp, mid, tid, billNo, billDate)
        {
        }
    }
}
