/*
 * Reply to an electronic invoice query. It keeps the common TCISResponse fields and adds an object
 * holding the invoice code (fpdm) and number (fphm), which is left out when serialized as null.
 */
using Newtonsoft.Json;
using System;
using System.Runtime.Serialization;

namespace tordenia.os.CATone.Invoice.TCIS
{
    [DataContract]
    public class TCISEInvoiceQueryResponse : TCISResponse
    {
        [DataMember(Name = "object", EmitDefaultValue = false)]
        public TCISEInvoiceQueryResponseObject Object { get; set; }
    }

    [DataContract]
    [Serializable]
    public class TCISEInvoiceQueryResponseObject : TCISResponseObject
    {
        [DataMember(Name = "fpdm")]
        public string EInvoiceCode { get; set; }
        [DataMember(Name = "fphm")]
        public string EInvoiceNumber { get; set; }
    }
}
