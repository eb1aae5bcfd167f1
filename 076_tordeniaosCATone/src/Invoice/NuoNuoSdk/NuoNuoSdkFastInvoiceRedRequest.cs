/*
 * A plain data-contract request for a red-letter (reversal) invoice call. It carries the original
 * order number plus optional ways to identify the invoice to reverse: invoice code and number,
 * electronic ticket number, invoice id, bill number or bill uuid. It also carries the reversal
 * type and a callback address. Each private field is exposed through a property whose DataMember
 * name gives the lower-camel key used on the wire. There is no behaviour and no validation:
 * callers fill the properties and hand the object to a serializer. Nothing sets EmitDefaultValue
 * to false, so under data-contract serialization an unset value goes out as null rather than being
 * left off.
 */
using tordenia.os.Util;
using System.Runtime.Serialization;
namespace tordenia.os.CATone.Invoice.NuoNuoSdk {
    /// <summary>
    /// Only the DataMember-tagged properties are part of the contract; the private fields behind
    /// them carry no attribute of their own.
    /// </summary>
    [DataContract]
    public class NuoNuoSdkFastInvoiceRedRequest {
        #region data

        /// <summary>
        /// The only value the summaries call required, yet nothing in this class checks that it is
        /// set before sending.
        /// </summary>
        private string orderNo;
        private string extensionNumber;
        private string clerkId;
        private string deptId;
        /// <summary>
        /// Kept as text, so no date format is enforced here; the caller must format it as the
        /// receiving side expects.
        /// </summary>
        private string orderTime;
        private string taxNum;
        private string invoiceCode;
        private string invoiceNumber;
        /// <summary>
        /// The summary gives a length of 20 to 22 characters, but the setter accepts any string.
        /// </summary>
        private string elecInvoiceNumber;
        private string invoiceId;
        private string billNo;
        private string billUuid;
        /// <summary>
        /// A string rather than a number, so the reversal type code travels as text exactly as the
        /// caller sets it.
        /// </summary>
        private string invoiceLine;
        /// <summary>
        /// The callback address is passed through untouched; this class neither validates nor
        /// encodes it.
        /// </summary>
        private string callBackUrl;

        /// <summary>
        /// Leaves every field null, so a request built this way carries only what the caller
        /// assigns afterwards.
        /// </summary>
        public NuoNuoSdkFastInvoiceRedRequest() {

        }
        #endregion

        #region prop
        /// <summary>
        /// 必传 原订单号
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "orderNo")]
        public string OrderNo {
            get {
                return this.orderNo;
            }
            set {
                this.orderNo = value;
            }
        }
        /// <summary>
        /// 扩展自定义参数字段 选传
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name =  "extensionNumber")]
        public string ExtensionNumber {
            get {
                return this.extensionNumber;
            }
            set {
                this.extensionNumber = value;
            }
        }
        /// <summary>
        /// 开票员 选传
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "clerkId")]
        public string ClerkId {
            get {
                return this.clerkId;
            }
            set {
                this.clerkId = value;
            }
        }
        /// <summary>
        /// 门店号 选传
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "deptId")]
        public string DeptId {
            get {
                return this.deptId;
            }
            set {
                this.deptId = value;
            }
        }
        /// <summary>
        /// 订单开票时间 选传
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "orderTime")]
        public string OrderTime {
            get {
                return this.orderTime;
            }
            set {
                this.orderTime = value;
            }
        }
        /// <summary>
        /// 企业税号(授权企业) 选传
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "taxNum")]
        public string TaxNum {
            get {
                return this.taxNum;
            }
            set {
                this.taxNum = value;
            }
        }
        /// <summary>
        /// 发票代码 选传
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "invoiceCode")]
        public string InvoiceCode {
            get {
                return this.invoiceCode;
            }
            set {
                this.invoiceCode = value;
            }
        }
        /// <summary>
        /// 发票号码 选传
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "invoiceNumber")]
        public string InvoiceNumber {
            get {
                return this.invoiceNumber;
            }
            set {
                this.invoiceNumber = value;
            }
        }
        /// <summary>
        /// 电票票号(长度20-22) 选传
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "elecInvoiceNumber")]
        public string ElecInvoiceNumber {
            get {
                return this.elecInvoiceNumber;
            }
            set {
                this.elecInvoiceNumber = value;
            }
        }
        /// <summary>
        /// 诺诺发票id 选传
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "invoiceId")]
        public string InvoiceId {
            get {
                return this.invoiceId;
            }
            set {
                this.invoiceId = value;
            }
        }
        /// <summary>
        /// 诺诺订单号 选传
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "billNo")]
        public string BillNo {
            get {
                return this.billNo;
            }
            set {
                this.billNo = value;
            }
        }
        /// <summary>
        /// 诺诺发票uuid 选传
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "billUuid")]
        public string BillUuid {
            get {
                return this.billUuid;
            }
            set {
                this.billUuid = value;
            }
        }
        /// <summary>
        /// 红冲类型：全部红冲：为0不传ｐ，部分冲红：为4 可选参数
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "invoiceLine")]
        public string InvoiceLine {
            get {
                return this.invoiceLine;
            }
            set {
                this.invoiceLine = value;
            }
        }
        /// <summary>
        /// 回调地址 可选参数
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "callBackUrl")]
        public string CallBackUrl {
            get {
                return this.callBackUrl;
            }
            set {
                this.callBackUrl = value;
            }
        }
        #endregion
    }
}
