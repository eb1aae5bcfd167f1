/*
 * Data contracts for a reply that carries a result string, an error message and a list of
 * per-invoice records, with each property bound to the wire key named in its DataMember.
 * NuoNuoResponse is the top-level object and holds EinvoiceMessage entries in List. The entries
 * only hold values and have no logic. The two-argument constructor lets code build a reply
 * locally, without any server involved.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using tordenia.os.Util;

namespace tordenia.os.CATone.Invoice.NuoNuo
{
    [DataContract]
    public class NuoNuoResponse
    {
        [DataMember(Name = "result")]
        public string Result { get; set; }
        [DataMember(Name = "errorMsg")]
        public string ErrorMsg { get; set; }
        [DataMember(Name = "list")]
        public List<EinvoiceMessage> List { get; set; }


        /// <summary>
        /// Leaves every member at its default, so List is null rather than empty until something
        /// fills it.
        /// </summary>
        public NuoNuoResponse()
        {
        }

        /// <summary>
        /// Sets only the result and the message for a reply built locally; List stays null, so
        /// readers must check it before iterating.
        /// </summary>
        public NuoNuoResponse(string result, string errorMsg)
        {
            this.Result = result;
            this.ErrorMsg = errorMsg;
        }
    }

    [DataContract]
    public class EinvoiceMessage
    {
        [DataMember(Name = "c_orderno")]
        public string COrderNo { get; set; }
        [DataMember(Name = "c_fpqqlsh")]
        public string CFpqqlsh { get; set; }
        [DataMember(Name = "c_status")]
        public string CStatus { get; set; }
        [DataMember(Name = "c_msg")]
        public string CMsg { get; set; }
        [DataMember(Name = "c_url")]
        public string CUrl { get; set; }
        [DataMember(Name = "c_jpg_url")]
        public string CJpgUrl { get; set; }
        [DataMember(Name = "c_kprq")]
        public string CKprq { get; set; }
        [DataMember(Name = "c_fpdm")]
        public string CFpdm { get; set; }
        [DataMember(Name = "c_fphm")]
        public string CFphm { get; set; }
        /// <summary>
        /// Both amount fields are decimal, so they can never be null and read as 0 when unset.
        /// </summary>
        [DataMember(Name = "c_bhsje")]
        public decimal CBhsje { get; set; }
        [DataMember(Name = "c_hjse")]
        public decimal CHjse { get; set; }
        [DataMember(Name = "c_resultmsg")]
        public string CResultmsg { get; set; }
        [DataMember(Name = "c_invoiceid")]
        public string CInvoiceid { get; set; }
        [DataMember(Name = "c_buyername")]
        public string CBuyername { get; set; }
        [DataMember(Name = "c_taxnum")]
        public string CTaxnum { get; set; }
        [DataMember(Name = "c_invoice_line")]
        public string CInvoiceLine { get; set; }
        [DataMember(Name = "c_jym")]
        public string CJym { get; set; }
        [DataMember(Name = "qrCode")]
        public string QrCode { get; set; }
        [DataMember(Name = "machineCode")]
        public string MachineCode { get; set; }
        [DataMember(Name = "cipherText")]
        public string CipherText { get; set; }
    }
}
