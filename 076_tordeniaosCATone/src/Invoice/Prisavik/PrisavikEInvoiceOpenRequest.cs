/*
 * Holds the request for opening an electronic invoice: only Data carries a DataMember attribute,
 * so under DataContract serialization EInvoiceType, TaxType and TaxDiskType are not written with
 * the request body, and the constructor gives every new request its service key and default type
 * values.
 */
using System.Runtime.Serialization;

namespace tordenia.os.CATone.Invoice.Prisavik
{
    /// <summary>
    /// 百望电子发票开票请求类
    /// </summary>
    [DataContract]
    public class PrisavikEInvoiceOpenRequest : PrisavikRequest
    {
        /// <summary>
        /// 默认电子发票类型
        /// </summary>
        public const string DEFAULT_EINVOICE_TYPE = "00XX0200";

        /// <summary>
        /// 电子发票开票请求体
        /// </summary>
        [DataMember(Name = "data")]
        public PrisavikEInvoiceOpenRequestData Data { get; set; }

        /// <summary>
        /// 电子发票类型
        /// </summary>
        public string EInvoiceType { get; set; }

        /// <summary>
        /// 机动车发票类型
        /// </summary>
        public int TaxType { get; set; }

        /// <summary>
        /// 机动车发票开票子类型
        /// </summary>
        public int TaxDiskType { get; set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        public PrisavikEInvoiceOpenRequest()
        {
            // ServiceKey is not declared in this class; it is set here so each new request already
            // has it, and the invoice type and both tax fields start at their defaults until a
            // caller overwrites them.
            ServiceKey = "bwjf_InvoiceHandle_newBlueInvoice";
            EInvoiceType = DEFAULT_EINVOICE_TYPE;
            TaxType = 1;
            TaxDiskType = 1;
        }
    }
}
