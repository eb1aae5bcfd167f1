using System.Runtime.Serialization;
namespace tordenia.os.CATone.Invoice.Prisavik
{
    /// <summary>
    /// Response payload for an opened invoice; it inherits every request field, so one object
    /// carries what was sent and what came back. Members are bound by their DataMember names, not
    /// the property names, so renaming a property is safe but changing a Name breaks the wire
    /// format.
    /// </summary>
    [DataContract]
    public class PrisavikEInvoiceOpenResponseData : PrisavikEInvoiceOpenRequestData
    {
        // ReSharper disable once InconsistentNaming
        [DataMember(Name = "kplx")]
        public string Kplx { get; set; }
        /// <summary>
        /// 电子发票代码
        /// </summary>
        // ReSharper disable once InconsistentNaming
        [DataMember(Name = "fp_dm")]
        public string EInvoiceCode { get; set; }
        /// <summary>
        /// 电子发票号码
        /// </summary>
        // ReSharper disable once InconsistentNaming
        [DataMember(Name = "fp_hm")]
        public string EInvoiceNumber { get; set; }
        /// <summary>
        /// 获取电子发票请求流水号
        /// </summary>
        // ReSharper disable once InconsistentNaming
        [DataMember(Name = "fpqqlsh")]
        public string EInvoiceID { get; set; }
        /// <summary>
        /// 开票日期
        /// </summary>
        // ReSharper disable once InconsistentNaming
        [DataMember(Name = "kprq")]
        public string Kprq { get; set; }
        /// <summary>
        /// 发票类型简码 j2 代表纸质发票 e2代表电子发票
        /// </summary>
        [DataMember(Name = "itype")]
        public string Itype { get; set; }
        // ReSharper disable once InconsistentNaming
        [DataMember(Name = "fp_mw")]
        public override string Skr { get; set; }
        /// <summary>
        /// 发票校验码
        /// </summary>
        // ReSharper disable once InconsistentNaming
        [DataMember(Name = "qpm")]
        public string Qpm { get; set; }
        /// <summary>
        /// 机器编号
        /// </summary>
        // ReSharper disable once InconsistentNaming
        [DataMember(Name = "jqbh")]
        public string Jqbh { get; set; }
        // ReSharper disable once InconsistentNaming
        [DataMember(Name = "jym")]
        public string Jym { get; set; }
    }
}
