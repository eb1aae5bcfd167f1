using tordenia.os.Util;
using System.Runtime.Serialization;

namespace tordenia.os.CATone.Invoice.NuoNuoSdk
{
    /// <summary>
    /// Body of a red-letter (reversal) request. Each DataMember Name fixes the camelCase JSON key,
    /// so renaming a property keeps the wire format but changing a Name does not.
    /// </summary>
    [DataContract]
    public class NuoNuoSdkFastInvoiceRedRequest
    {
        [DataMember(Name = "orderNo")]
        public string OrderNo { get; set; }
        [DataMember(Name = "extensionNumber")]
        public string ExtensionNumber { get; set; }
        [DataMember(Name = "clerkId")]
        public string ClerkId { get; set; }
        [DataMember(Name = "deptId")]
        public string DeptId { get; set; }
        [DataMember(Name = "orderTime")]
        public string OrderTime { get; set; }
        [DataMember(Name = "taxNum")]
        public string TaxNum { get; set; }
        [DataMember(Name = "invoiceCode")]
        public string InvoiceCode { get; set; }
        [DataMember(Name = "invoiceNumber")]
        public string InvoiceNumber { get; set; }
        [DataMember(Name = "elecInvoiceNumber")]
        public string ElecInvoiceNumber { get; set; }
        [DataMember(Name = "invoiceId")]
        public string InvoiceId { get; set; }
        [DataMember(Name = "billNo")]
        public string BillNo { get; set; }
        [DataMember(Name = "billUuid")]
        public string BillUuid { get; set; }
        [DataMember(Name = "invoiceLine")]
        public string InvoiceLine { get; set; }
        [DataMember(Name = "callBackUrl")]
        public string CallBackUrl { get; set; }
    }
}
