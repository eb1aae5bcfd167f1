/*
 * Response to an invoice file request, adding to the common TCIS response fields the file details
 * under "object", which is omitted on write when null.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.os.CATone.Invoice.TCIS
{
    /// <summary>
    /// 纳税人电子发票常规文件获取(PDF/XML/OFD)
    /// </summary>
    [DataContract]
    public class TCISEInvoiceFileGetResponse : TCISResponse
    {
        private TCISEInvoiceFileGetResponseObject _object;

        /// <summary>
        /// 返回文件获取对象
        /// </summary>
        [DataMember(Name = "object", EmitDefaultValue = false)]
        public TCISEInvoiceFileGetResponseObject Object
        {
            get { return _object; }
            set { _object = value; }
        }
    }
}
