/*
 * Data body reporting an online payment for one parking record. It carries the order id, pay time,
 * charges in fen, discount minutes, discount codes and a pay method code. Each member is required
 * and emitted even at its default.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.VELRELIO
{
    /// <summary>
    /// 线上支付-请求参数
    /// </summary>
    [Serializable]
    [DataContract]
    public class DataOnlinePaidRequest : DataBody
    {
        /// <summary>
        /// Empties the five string members, and the int charges start at 0. discountCode is not set
        /// here, so it stays null and is emitted as null until a list is assigned.
        /// </summary>
        public DataOnlinePaidRequest() : base()
        {
            parkId = "";
            recordId = "";
            orderId = "";
            payTime = "";
            // payType is a string code, not a number, e.g. "3" for WeChat per the list on the
            // member.
            payType = "";
        }

        /// <summary>
        /// 停车场编码
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public string parkId { get; set; }
        /// <summary>
        /// 记录编码
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public string recordId { get; set; }
        /// <summary>
        /// 订单编码
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public string orderId { get; set; }
        /// <summary>
        /// 支付时间
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public string payTime { get; set; }
        /// <summary>
        /// 总费用 (单位：分)
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public int totalCharge { get; set; }
        /// <summary>
        /// 实收金额	(单位：分)
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public int realCharge { get; set; }
        /// <summary>
        /// 减免费用	(单位：分)
        /// </summary>	
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public int discountCharge { get; set; }
        /// <summary>
        ///减免时间 (单位：分钟)
        /// </summary>	
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public int discountTime { get; set; }
        /// <summary>
        /// 折扣码列表
        /// </summary>	
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public List<string> discountCode { get; set; }
        /// <summary>
        /// 支付方式
        /// 1：支付宝；
        ///3：微信；
        ///4：银联；
        ///5：现金；
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public string payType { get; set; }
    }
}
