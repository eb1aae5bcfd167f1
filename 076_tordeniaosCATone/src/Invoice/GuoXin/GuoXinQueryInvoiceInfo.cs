using System;
using System.Runtime.Serialization;

namespace tordenia.os.CATone.Invoice.GuoXin
{
    /// <summary>
    /// 发票查询信息
    /// </summary>
    [Serializable]
    [DataContract]
    public class GuoXinQueryInvoiceInfo
    {

        /// <summary>
        /// 发票请求流水号
        /// </summary>
        [DataMember(Name = "FPQQLSH", IsRequired = true, EmitDefaultValue = true)]
        public string FPQQLSH { get; set; }

        /// <summary>
        /// 销售方纳税人识别号
        /// </summary>
        [DataMember(Name = "XSF_NSRSBH", IsRequired = true, EmitDefaultValue = true)]
        public string XSF_NSRSBH { get; set; }

        /// <summary>
        /// 发货人信息
        /// </summary>
        [DataMember(Name = "FHQXX", IsRequired = true, EmitDefaultValue = true)]
        public string FHQXX { get; set; }
    }
}
