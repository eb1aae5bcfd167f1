/*
 * Extends PrisavikResponse with a file-address object carried under the wire key rows, which is
 * left out when it is null.
 */
namespace tordenia.os.CATone.Invoice.Prisavik
{
    using System;
    using System.Runtime.Serialization;
    public partial class PrisavikEInvoiceFileGetResponse : PrisavikResponse
    {
        /// <summary>
        /// The @ prefix allows the keyword object as a field name.
        /// </summary>
        private PrisavikEInvoiceFileGetResponseObject @object;
        
        /// <summary>
        /// 发票附件文件下地址对象
        /// </summary>
        [DataMember(Name = "rows", EmitDefaultValue = false)]
        public PrisavikEInvoiceFileGetResponseObject Object
        {
            get { return this.@object; }
            set { this.@object = value; }
        }
    }
}
