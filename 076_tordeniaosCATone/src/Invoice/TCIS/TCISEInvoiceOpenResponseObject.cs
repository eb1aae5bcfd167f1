/*
 * Carries the result payload of an opened invoice, adding only its id to TCISResponseObject.
 */
using System;
using tordenia.os.CATone.Invoice.TCIS;

namespace tordenia.os.CATone.Invoice.TCIS
{
    /// <summary>
    /// 开票请求返回值
    /// </summary>
    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public class TCISEInvoiceOpenResponseObject : TCISResponseObject
    {
        /// <summary>
        /// Read from and written to the "id" key.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "id")]
        public string EInvoiceID { get; set; }
    }
}
