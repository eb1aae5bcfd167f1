/*
 * Response object whose validity value and file address are read from the wire keys fp_yxq and
 * fp_url into string properties.
 */
namespace tordenia.os.CATone.Invoice.Prisavik
{
    using System;
    using System.Runtime.Serialization;
    public partial class PrisavikEInvoiceFileGetResponseObject : PrisavikResponseObject
    {
        private string validTime;
        
        private string fileUrl;
        
        /// <summary>
        /// 有效期
        /// </summary>
        [DataMember(Name = "fp_yxq")]
        public string ValidTime
        {
            get { return this.validTime; }
            set { this.validTime = value; }
        }
        
        /// <summary>
        /// 发票文件地址
        /// </summary>
        [DataMember(Name = "fp_url")]
        public string Url
        {
            // Backed by the field fileUrl; the address and the validity are both kept as unparsed
            // strings.
            get { return this.fileUrl; }
            set { this.fileUrl = value; }
        }
    }
}
