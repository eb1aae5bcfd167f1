/*
 * Data body for the call in which a display screen fetches the parking fee of one record. It
 * extends DataBody and carries both binary and data-contract serialization attributes.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.VELRELIO
{
    /// <summary>
    /// 星智协议-显示屏获取停车费	
    /// </summary>
    [Serializable]
    [DataContract]
    public class DataGetCharge : DataBody
    {
        /// <summary>
        /// Every member is required and emitted at its default, so the four strings start empty and
        /// are sent as "" rather than null when left unset. paid and payable start at 0.
        /// </summary>
        public DataGetCharge() : base()
        {
            parkId = "";
            plateId = "";
            getTime = "";
            recordId = "";
        }
        /// <summary>
        /// 停车场编码
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public string parkId { get; set; }
        /// <summary>
        /// 车牌号
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public string plateId { get; set; }
        /// <summary>
        /// 记录编码
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public string recordId { get; set; }
        /// <summary>
        /// 己缴费用
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public int paid { get; set; }
        /// <summary>
        /// 应缴费用(应缴费用已经减去首免时间费用）
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public int payable { get; set; }
        /// <summary>
        /// 缴费时间（不带首免时间）
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public string getTime { get; set; }
    }
}
