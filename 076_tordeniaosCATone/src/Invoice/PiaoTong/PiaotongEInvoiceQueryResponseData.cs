/*
 * Holds the body returned by a PiaoTong electronic invoice query. The seller tax number and order
 * number use the same wire names as the query request. The other fields carry invoice type, kind,
 * code, number, electronic number, date, layout file type, PDF content and download link. The
 * response code arrives under the wire name "code" but is exposed as Status, and its display text
 * is in Msg. Every value, including the invoice date, is kept as a string, so callers must parse
 * or convert them.
 */
using System.Runtime.Serialization;

namespace tordenia.os.CATone.Invoice.PiaoTong
{
    /// <summary>
    /// 查询电子发票返回数据
    /// </summary>
    [DataContract]
    public class PiaoTongEInvoiceQueryResponseData : PiaoTongResponseData
    {
        /// <summary>
        /// 平台分配的销方税号
        /// </summary>
        [DataMember(Name = "taxpayerNum")]
        public string SalerTaxNum { get; set; }

        /// <summary>
        /// 开票方订单号
        /// </summary>
        [DataMember(Name = "invoiceReqSerialNo")]
        public string OrderNo { get; set; }

        /// <summary>
        /// 发票类型
        /// </summary>
        [DataMember(Name = "invoiceType")]
        public string InvoiceType { get; set; }

        /// <summary>
        /// 发票种类
        /// </summary>
        [DataMember(Name = "invoiceKind")]
        public string InvoiceKind { get; set; }

        /// <summary>
        /// 响应码
        /// </summary>
        [DataMember(Name = "code")]
        public string Status { get; set; }

        /// <summary>
        /// 响应码显示描述
        /// </summary>
        [DataMember(Name = "msg")]
        public string Msg { get; set; }

        /// <summary>
        /// 平台交易号
        /// </summary>
        [DataMember(Name = "tradeNo")]
        public string TradeNo { get; set; }

        /// <summary>
        /// 发票代码
        /// </summary>
        [DataMember(Name = "invoiceCode")]
        public string InvoiceCode { get; set; }

        /// <summary>
        /// 发票号码
        /// </summary>
        [DataMember(Name = "invoiceNo")]
        public string InvoiceNo { get; set; }

        /// <summary>
        /// 电子发票号码
        /// </summary>
        [DataMember(Name = "electronicInvoiceNo")]
        public string ElectronicInvoiceNo { get; set; }

        /// <summary>
        /// 开票日期，对于票据一次性输出类型，该字段表示本次输出的日期时间；对于票据二次分发类型，该字段表示票据的开具日期时间；
        /// </summary>
        [DataMember(Name = "invoiceDate")]
        public string InvoiceTime { get; set; }

        /// <summary>
        /// 返回类型
        /// </summary>
        [DataMember(Name = "invoiceLayoutFileType")]
        public string InvoiceLayoutFileType { get; set; }

        /// <summary>
        /// Keeps the invoicePdf field exactly as received as a string. This class does not decode
        /// it.
        /// </summary>
        [DataMember(Name = "invoicePdf")]
        public string InvoicePdf { get; set; }
             /// <summary>
             /// Keeps the downloadUrl field as received, with no checking or changes.
             /// </summary>
             [DataMember(Name = "downloadUrl")]
        public string DownloadUrl { get; set; }
    }
}
