using System;
using System.Runtime.Serialization;
using tordenia.os.Util;

namespace tordenia.os.Park.Invoice
{
    /// <summary>
    /// 红冲电子票数据
    /// </summary>
    [DataContract]
    public class RedEInvoiceModel : ResultData
    {
        /// <summary>
        /// 自增ID
        /// </summary>
        [DataMember]
        public long AutoID { get; set; }
        /// <summary>
        /// 所属地区（华中项目代码：0730）
        /// </summary>
        [DataMember]
        public int AreaId { get; set; }
        /// <summary>
        /// 状态 0=成功，小于0=失败
        /// </summary>
        [DataMember]
        public int Status { get; set; }
        /// <summary>
        /// 电子票ID
        /// </summary>
        [DataMember]
        public long EInvoiceID { get; set; }
        /// <summary>
        /// 单据号
        /// </summary>
        [DataMember]
        public string BillNo { get; set; }
        /// <summary>
        /// 一窗式平台唯一标识
        /// </summary>
        [DataMember]
        public string BillUuid { get; set; }
        /// <summary>
        /// 一窗式平台业务单据识别号
        /// </summary>   
        [DataMember]
        public string BillId { get; set; }
        /// <summary>
        /// 票据代码
        /// </summary>   
        [DataMember]
        public string EInvoiceCode { get; set; }
        /// <summary>
        /// 票据号码
        /// </summary>   
        [DataMember]
        public string EInvoiceNumber { get; set; }
        /// <summary>
        /// 车牌号
        /// </summary>   
        [DataMember]
        public string LicensePlate { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        [DataMember]
        public DateTime CreateTime { get; set; }
        /// <summary>
        /// 更新时间
        /// </summary>
        [DataMember]
        public DateTime UpdateTime { get; set; }
        /// <summary>
        /// 开票时间开始
        /// </summary>
        [DataMember(IsRequired = false)]
        public DateTime OpenTimeStart { get; set; }
        /// <summary>
        /// 开票时间结束
        /// </summary>
        [DataMember(IsRequired = false)]
        public DateTime OpenTimeEnd { get; set; }
    }
}
