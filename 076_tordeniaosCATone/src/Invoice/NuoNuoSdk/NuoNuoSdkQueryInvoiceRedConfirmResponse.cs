/*
 * Data contracts for the JSON reply to a red-letter confirmation query. The reply holds a code and
 * description, plus a result with a total and a list of bills. Each bill carries blue-invoice,
 * seller, buyer, amount and line-item data. Because the classes use DataContract, Newtonsoft.Json
 * reads only members marked DataMember, under the given key names. Every value, including amounts,
 * counts, rates and times, is a string, so callers parse numbers and dates themselves.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace tordenia.os.CATone.Invoice.NuoNuoSdk
{
    [DataContract]
    public class NuoNuoSdkQueryInvoiceRedConfirmResponse
    {
        /// <summary>
        /// Status code of the reply as sent by the service; this code does not interpret it, so
        /// callers decide which values mean success.
        /// </summary>
        [DataMember(Name = "code")]
        public string Code { get; set; }
        [DataMember(Name = "describe")]
        public string Describe { get; set; }
        [DataMember(Name = "result")]
        public QueryInvoiceRedConfirmData Result { get; set; }

        public NuoNuoSdkQueryInvoiceRedConfirmResponse() { }
        /// <summary>
        /// Builds a reply carrying only a code and description, with Result left null, so code
        /// reading Result.List must check for null first.
        /// </summary>
        public NuoNuoSdkQueryInvoiceRedConfirmResponse(string code, string message)
        {
            Code = code;
            Describe = message;
        }
    }
    [DataContract]
    public class QueryInvoiceRedConfirmData
    {
        /// <summary>
        /// Total arrives as text and is never compared with the length of List here, so the two can
        /// disagree, for example when the service pages results.
        /// </summary>
        [DataMember(Name = "total")]
        public string Total { get; set; }
        [DataMember(Name = "list")]
        public QueryInvoiceRedConfirmlist[] List { get; set; }
    }

    [DataContract]
    public class QueryInvoiceRedConfirmlist
    {
        /// <summary>
        /// The bill fields below are copied from the JSON as-is with no validation, so any of them
        /// may be null when the service omits the key.
        /// </summary>
        [DataMember(Name = "billNo")]
        public string BillNo { get; set; }
        [DataMember(Name = "billUuid")]
        public string BillUuid { get; set; }
        [DataMember(Name = "billId")]
        public string BillId { get; set; }
        [DataMember(Name = "billStatus")]
        public string BillStatus { get; set; }
        [DataMember(Name = "billMessage")]
        public string BillMessage { get; set; }
        [DataMember(Name = "invoiceSerialNum")]
        public string InvoiceSerialNum { get; set; }
        [DataMember(Name = "orderNo")]
        public string OrderNo { get; set; }
        [DataMember(Name = "requestStatus")]
        public string RequestStatus { get; set; }
        [DataMember(Name = "openStatus")]
        public string OpenStatus { get; set; }
        [DataMember(Name = "applySource")]
        public string ApplySource { get; set; }
        [DataMember(Name = "blueInvoiceLine")]
        public string BlueInvoiceLine { get; set; }
        [DataMember(Name = "blueInvoiceNumber")]
        public string BlueInvoiceNumber { get; set; }
        [DataMember(Name = "blueInvoiceTime")]
        public string BlueInvoiceTime { get; set; }
        [DataMember(Name = "billTime")]
        public string BillTime { get; set; }
        [DataMember(Name = "confirmTime")]
        public string ConfirmTime { get; set; }
        [DataMember(Name = "sellerTaxNo")]
        public string SellerTaxNo { get; set; }
        [DataMember(Name = "sellerName")]
        public string SellerName { get; set; }
        [DataMember(Name = "buyerTaxNo")]
        public string BuyerTaxNo { get; set; }
        [DataMember(Name = "buyerName")]
        public string BuyerName { get; set; }
        [DataMember(Name = "taxExcludedAmount")]
        public string TaxExcludedAmount { get; set; }
        [DataMember(Name = "taxAmount")]
        public string TaxAmount { get; set; }
        [DataMember(Name = "redReason")]
        public string RedReason { get; set; }
        [DataMember(Name = "pdfUrl")]
        public string MachineCode { get; set; }
        /// <summary>
        /// Line items of the bill, read from the "detail" key; null when absent.
        /// </summary>
        [DataMember(Name = "detail")]
        public QueryInvoiceRedConfirmDetail[] QueryInvoiceRedConfirmDetail { get; set; }
    }

    [DataContract]
    public class QueryInvoiceRedConfirmDetail
    {
        /// <summary>
        /// Each detail row points back to a line of the blue invoice through BlueDetailIndex; the
        /// quantity, prices, amounts and rate that follow are unparsed strings.
        /// </summary>
        [DataMember(Name = "blueDetailIndex")]
        public string BlueDetailIndex { get; set; }
        [DataMember(Name = "goodsName")]
        public string GoodsName { get; set; }
        [DataMember(Name = "unit")]
        public string Unit { get; set; }
        [DataMember(Name = "specType")]
        public string SpecType { get; set; }
        [DataMember(Name = "num")]
        public string Num { get; set; }
        [DataMember(Name = "taxExcludedPrice")]
        public string TaxExcludedPrice { get; set; }
        [DataMember(Name = "taxExcludedAmount")]
        public string TaxExcludedAmount { get; set; }
        [DataMember(Name = "taxAmount")]
        public string TaxAmount { get; set; }
        [DataMember(Name = "taxRate")]
        public string TaxRate { get; set; }
        [DataMember(Name = "goodsCode")]
        public string GoodsCode { get; set; }
        [DataMember(Name = "favouredPolicyFlag")]
        public string FavouredPolicyFlag { get; set; }
        [DataMember(Name = "price")]
        public string Price { get; set; }
    }
}
