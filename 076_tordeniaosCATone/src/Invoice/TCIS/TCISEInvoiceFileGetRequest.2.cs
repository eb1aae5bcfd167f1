using System.Runtime.Serialization;
using System.Security.Cryptography;
using tordenia.os.Util;

namespace tordenia.os.CATone.Invoice.TCIS
{
    /// <summary>
    /// Query contract for fetching an issued invoice file by taxpayer ID, invoice code and number.
    /// Wire names are the short DataMember names, so they must stay as they are when properties are
    /// renamed.
    /// </summary>
    [DataContract]
    public class TCISEInvoiceFileGetRequest:TCISRequest
    {
        /// <summary>
        /// 纳税人识别号
        /// </summary>
        [DataMember(Name = "nsrsbh")]
        public string TaxPayerID { get; set; }
        /// <summary>
        /// 发票代码
        /// </summary>
        [DataMember(Name = "fpdm")]
        public string EInvoiceCode { get; set; }
        /// <summary>
        /// 发票号码
        /// </summary>
        [DataMember(Name = "fphm")]
        public string EInvoiceNumber { get; set; }
    }
}
