/*
 * Data contract for a TCIS e-invoice query request: it adds to the TCISRequest base an invoice ID,
 * serialized as "id", and a taxpayer ID, serialized as "nsrsbh".
 */
using tordenia.os.Util;
using System.Runtime.Serialization;

namespace tordenia.os.CATone.Invoice.TCIS
{
    [DataContract]
    public class TCISEInvoiceQueryRequest : TCISRequest
    {
        private string _EInvoiceID;
        [DataMember(Name = "id")]
        public string EInvoiceID
        {
            get { return _EInvoiceID; }
            set { this._EInvoiceID = value; }
        }

        private string _TaxPayerID;
        [DataMember(Name = "nsrsbh")]
        public string TaxPayerID
        {
            get { return _TaxPayerID; }
            set { this._TaxPayerID = value; }
        }
    }
}
