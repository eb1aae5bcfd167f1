using System.Runtime.Serialization;

namespace tordenia.os.CATone.Invoice.Prisavik
{
    /// <summary>
    /// 电子发票PDF文件下载接口返回的消息
    /// </summary>
    [DataContract]
    public class PrisavikEInvoiceFileGetResponse : PrisavikResponse
    {
        /// <summary>
        /// Maps to the JSON field "rows". EmitDefaultValue false leaves the field out when this is
        /// null.
        /// </summary>
        private PrisavikEInvoiceFileGetResponseObject _object;
        /// <summary>
        /// 电子发票PDF文件下载接口返回的消息的数据对象
        /// </summary>
        [DataMember(Name = "rows", EmitDefaultValue = false)]
        public PrisavikEInvoiceFileGetResponseObject Object
        {
            get { return _object; }
            set { _object = value; }
        }
    }
}
