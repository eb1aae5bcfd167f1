/*
 * Holds the result fields of an issued electronic invoice, as returned in the data member of the
 * issue reply. Each DataMember name gives the camelCase JSON key read during deserialization. All
 * fields are strings except totalAmount, which is a decimal, so the dates and codes are kept
 * exactly as the service sent them.
 */
using System.Runtime.Serialization;

namespace tordenia.os.CATone.Invoice.PrisaVikJiuFu
{
    /// <summary>
    /// 电子发票开具结果
    /// </summary>
    [DataContract()]
    public partial class PrisaVikJiuFuEInvoiceOpenResponseData
    {
        private string bizId;
        private string sellerTaxCode;
        /// <summary>
        /// Can be compared with the ReqSerialNo sent in the open request to match a reply to the
        /// request that produced it.
        /// </summary>
        private string reqSerialNo;
        private string invoiceKindCode;
        private string invoiceCode;
        private string invoiceNo;
        /// <summary>
        /// Kept as a string; no date parsing or format check happens here.
        /// </summary>
        private string invoiceDate;
        /// <summary>
        /// A decimal, unlike the two-decimal strings used on the request side, so the reply's total
        /// arrives as a number ready for arithmetic or comparison.
        /// </summary>
        private decimal totalAmount;

        /// <summary>
        /// 百望平台唯一识别码
        /// </summary>
        [DataMember(Name = "bizId")]
        public string BizId
        {
            get { return bizId; }
            set { bizId = value; }
        }

        /// <summary>
        /// 销售方纳税人识别号
        /// </summary>
        [DataMember(Name = "sellerTaxCode")]
        public string SellerTaxCode
        {
            get { return sellerTaxCode; }
            set { sellerTaxCode = value; }
        }

        /// <summary>
        /// 请求平台流水号
        /// </summary>
        [DataMember(Name = "reqSerialNo")]
        public string ReqSerialNo
        {
            get { return reqSerialNo; }
            set { reqSerialNo = value; }
        }

        /// <summary>
        /// 发票种类代码
        /// </summary>
        [DataMember(Name = "invoiceKindCode")]
        public string InvoiceKindCode
        {
            get { return invoiceKindCode; }
            set { invoiceKindCode = value; }
        }

        /// <summary>
        /// 发票代码
        /// </summary>
        [DataMember(Name = "invoiceCode")]
        public string InvoiceCode
        {
            get { return invoiceCode; }
            set { invoiceCode = value; }
        }

        /// <summary>
        /// 发票号码
        /// </summary>
        [DataMember(Name = "invoiceNo")]
        public string InvoiceNo
        {
            get { return invoiceNo; }
            set { invoiceNo = value; }
        }

        /// <summary>
        /// 发票开具日期
        /// </summary>
        [DataMember(Name = "invoiceDate")]
        public string InvoiceDate
        {
            get { return invoiceDate; }
            set { invoiceDate = value; }
        }

        /// <summary>
        /// 总价税
        /// </summary>
        [DataMember(Name = "totalAmount")]
        public decimal TotalAmount
        {
            get { return totalAmount; }
            set { totalAmount = value; }
        }
    }
}
