/*
 * Request for the invoice download-link call: the constructor fixes ServiceKey to that call's key,
 * and Data is serialized under "data" beside the inherited appId, access_token and serviceKey
 * members.
 */
using System.Runtime.Serialization;

namespace tordenia.os.CATone.Invoice.Prisavik
{
    /// <summary>
    /// 百望下载电子发票/卷票下载链接获取调用请求
    /// </summary>
    [DataContract]
    public class PrisavikEInvoiceFileGetRequest : PrisavikRequest
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public PrisavikEInvoiceFileGetRequest()
        {
            ServiceKey = "bwjf_InvoiceHandle_getInvoiceDownloadUrl";
        }

        /// <summary>
        /// 请求参数data(json格式)
        /// </summary>
        [DataMember(Name = "data")]
        public PrisavikEInvoiceFileGetRequestData Data { get; set; }
    }
}
