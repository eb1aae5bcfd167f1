/*
 * Payload object that adds two strings to PrisavikResponseObject, a validity time and a URL, both
 * unparsed and null until set.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.os.CATone.Invoice.Prisavik
{
    /// <summary>
    /// 电子发票PDF文件下载接口返回消息的数据对象结构
    /// </summary>
    [Serializable]
    [DataContract]
    public partial class PrisavikEInvoiceFileGetResponseObject : PrisavikResponseObject
    {
        private string _validTime;
        private string _url;
    }
}
