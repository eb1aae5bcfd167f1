/*
 * Response message that inherits from PrisavikResponse and carries its payload in a
 * PrisavikEInvoiceFileGetResponseObject field.
 */
using System.Runtime.Serialization;

namespace tordenia.os.CATone.Invoice.Prisavik
{
    /// <summary>
    /// 电子发票PDF文件下载接口返回的消息
    /// </summary>
    [DataContract]
    public partial class PrisavikEInvoiceFileGetResponse : PrisavikResponse
    {
        private PrisavikEInvoiceFileGetResponseObject _object;
    }
}
