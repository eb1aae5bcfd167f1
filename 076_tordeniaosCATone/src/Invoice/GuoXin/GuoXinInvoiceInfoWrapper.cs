/*
 * Wraps the invoice-issue body under a single REQUEST_COMMON_FPKJ member, so the serialized JSON
 * has that key at its top level.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.os.CATone.Invoice.GuoXin
{
    /// <summary>
    /// “发票开具”请求消息报文体的顶层包装（当发送HTTP请求时，发送正文应该是此类的JSON序列化结果）
    /// </summary>
    [DataContract, Serializable]
    public class GuoXinInvoiceInfoWrapper
    {
        GuoXinInvoiceInfo requestCommonFpkj;

        public GuoXinInvoiceInfoWrapper()
        {
            // Starts with an empty GuoXinInvoiceInfo, so callers can set the inner fields directly
            // without creating the object first.
            this.REQUEST_COMMON_FPKJ = new GuoXinInvoiceInfo();
        }

        /// <summary>
        /// With IsRequired and EmitDefaultValue both true, the key is always written, even when its
        /// value is null.
        /// </summary>
        [DataMember(Name = "REQUEST_COMMON_FPKJ", IsRequired = true, EmitDefaultValue = true)]
        public GuoXinInvoiceInfo REQUEST_COMMON_FPKJ
        {
            get { return requestCommonFpkj; }
            set { requestCommonFpkj = value; }
        }
    }
}
