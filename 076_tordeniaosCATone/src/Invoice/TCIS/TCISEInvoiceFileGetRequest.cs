using System.Runtime.Serialization;

namespace tordenia.os.CATone.Invoice.TCIS
{
    /// <summary>
    /// 电子发票影像下载请求
    /// </summary>
    [DataContract]
    public class TCISEInvoiceFileGetRequest : TCISRequest
    {
        /// <summary>
        /// 纳税人识别号
        /// </summary>
        [DataMember(Name = "nsrsbh")]
        public string TaxPayerID { get; set; }

        /// <summary>
        /// 电子发票代码
        /// </summary>
        [DataMember(Name = "fpdm")]
        public string EInvoiceCode { get; set; }

        /// <summary>
        /// 电子发票号码
        /// </summary>
        [DataMember(Name = "fphm")]
        public string EInvoiceNumber { get; set; }
    }
}
