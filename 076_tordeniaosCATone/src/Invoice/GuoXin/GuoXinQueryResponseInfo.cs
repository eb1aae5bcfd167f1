/*
 * Data contract for an invoice query response whose eleven members are all strings. Each member is
 * serialized under its own name. Each is required when deserializing and is written even when it
 * holds its default value.
 */
using System;
using System.Runtime.Serialization;
namespace tordenia.os.CATone.Invoice.GuoXin
{
    /// <summary>
    /// 国信开票返回信息
    /// </summary>
    [Serializable]
    [DataContract]
    public class GuoXinQueryResponseInfo
    {
        /// <summary>
        /// Starts every member except OFD_URL as an empty string, so a new instance serializes ""
        /// rather than null for them. DataContractSerializer does not run this constructor when
        /// deserializing, so there the values come only from the input, and each required member
        /// must be present or deserialization fails.
        /// </summary>
        public GuoXinQueryResponseInfo()
        {
            FPQQLSH = ""; FPLXDM = ""; FP_DM = ""; FP_HM = "";KPRQ = ""; JYM = ""; FP_MW = ""; PDF_URL = ""; SP_URL = ""; FPZT = "";
        }
        /// <summary>
        /// 全局流水号
        /// </summary>
        [DataMember(Name = "FPQQLSH", IsRequired = true, EmitDefaultValue = true)]
        public string FPQQLSH { get; set; }
        /// <summary>
        /// 发票类型代码
        /// </summary>
        [DataMember(Name = "FPLXDM", IsRequired = true, EmitDefaultValue = true)]
        public string FPLXDM { get; set; }
        /// <summary>
        /// 发票代码
        /// </summary>
        [DataMember(Name = "FP_DM", IsRequired = true, EmitDefaultValue = true)]
        public string FP_DM { get; set; }
        /// <summary>
        /// 发票号码
        /// </summary>
        [DataMember(Name = "FP_HM", IsRequired = true, EmitDefaultValue = true)]
        public string FP_HM { get; set; }
        /// <summary>
        /// 开票日期
        /// </summary>
        [DataMember(Name = "KPRQ", IsRequired = true, EmitDefaultValue = true)]
        public string KPRQ { get; set; }
        /// <summary>
        /// 校验码
        /// </summary>
        [DataMember(Name = "JYM", IsRequired = true, EmitDefaultValue = true)]
        public string JYM { get; set; }
        /// <summary>
        /// 密文
        /// </summary>
        [DataMember(Name = "FP_MW", IsRequired = true, EmitDefaultValue = true)]
        public string FP_MW { get; set; }
        /// <summary>
        /// PDF_URL
        /// </summary>
        [DataMember(Name = "PDF_URL", IsRequired = true, EmitDefaultValue = true)]
        public string PDF_URL { get; set; }
        /// <summary>
        /// OFD_URL
        /// </summary>
        [DataMember(Name = "OFD_URL", IsRequired = true, EmitDefaultValue = true)]
        public string OFD_URL { get; set; }
        /// <summary>
        /// SP_URL
        /// </summary>
        [DataMember(Name = "SP_URL", IsRequired = true, EmitDefaultValue = true)]
        public string SP_URL { get; set; }
        /// <summary>
        /// 发票状态
        /// </summary>
        [DataMember(Name = "FPZT", IsRequired = true, EmitDefaultValue = true)]
        public string FPZT { get; set; }
    }
}
