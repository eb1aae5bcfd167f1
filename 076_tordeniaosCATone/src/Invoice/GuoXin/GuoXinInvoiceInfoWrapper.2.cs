using Newtonsoft.Json;
using System;
using System.Runtime.Serialization;

namespace tordenia.os.CATone.Invoice.GuoXin
{
    [DataContract]
    [Serializable]
    public class GuoXinInvoiceInfoWrapper
    {
        /// <summary>
        /// IsRequired makes deserialization fail if this key is missing; EmitDefaultValue keeps it
        /// in output even when null.
        /// </summary>
        [DataMember(Name = "REQUEST_COMMON_FPKJ", IsRequired = true, EmitDefaultValue = true)]
        public GuoXinInvoiceInfo REQUEST_COMMON_FPKJ { get; set; }

        public GuoXinInvoiceInfoWrapper()
        {
            // Created up front so callers can set fields without a null check.
            REQUEST_COMMON_FPKJ = new GuoXinInvoiceInfo();
        }
    }
}
