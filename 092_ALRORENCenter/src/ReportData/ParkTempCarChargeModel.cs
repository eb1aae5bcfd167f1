/*
 * Defines the data contract for a temporary-car charge record. Every member is a string, and the
 * wire names differ from the property names in places, for example enterTime is written as
 * "entertime". The constructor sets five of the members to "0". All other members start as null,
 * and because EmitDefaultValue is true they are still written out as null.
 */
using System.Runtime.Serialization;

namespace ALROREN.Center.ReportData
{
    /// <summary>
    /// DataContractSerializer uses the DataMember names below as the element names, so renaming a
    /// property does not change the wire format.
    /// </summary>
    [DataContract]
    public class ParkTempCarChargeModel
    {           
        /// <summary>
        /// 构造方法
        /// </summary>
        public ParkTempCarChargeModel()
        {
            // These "0" defaults mean a new instance already carries an amount of 0, which the
            // amount comment reads as "not charged". It also carries a cardInId of 0, which by its
            // own comment means no entry information.
            this.amount = "0" ;
            this.cardInId = "0";
            this.discountAmount = "0";
            this.parkTime = "0";
            this.parkCost = "0";
        }

        /// <summary>
        /// orderNo is optional when reading; IsRequired false means missing data does not cause a
        /// failure.
        /// </summary>
        [DataMember(Name = "orderNo", IsRequired = false, EmitDefaultValue = true)]
        public string orderNo { get; set; }

        /// <summary>
        /// 0 表示无入场信息
        /// </summary>
        [DataMember(Name = "cardInId", IsRequired = true, EmitDefaultValue = true)]
        public string cardInId { get; set; }

        /// <summary>
        /// chargeSeqNo and plateNo are required but have no default, so a caller must set them or
        /// they are sent as null.
        /// </summary>
        [DataMember(Name = "chargeSeqNo", IsRequired = true, EmitDefaultValue = true)]
        public string chargeSeqNo { get; set; }

        [DataMember(Name = "plateNo", IsRequired = true, EmitDefaultValue = true)]
        public string plateNo { get; set; }      

        /// <summary>
        /// yyyy-mm-dd HH:mm:ss 进场时间, 入场信息为 0 时, 此域为当前时间
        /// </summary>
        [DataMember(Name = "entertime", IsRequired = true, EmitDefaultValue = true)]
        public string enterTime { get; set; }

        /// <summary>
        /// The lowercase wire name "parktime" must match the receiving side exactly.
        /// </summary>
        [DataMember(Name = "parktime", IsRequired = true, EmitDefaultValue = true)]
        public string parkTime { get; set; }

        /// <summary>
        /// 单位：分
        /// </summary>
        [DataMember(Name = "parkcost", IsRequired = true, EmitDefaultValue = true)]
        public string parkCost { get; set; }

        /// <summary>
        /// 优惠金额, 单位 0.01 元
        /// </summary>
        [DataMember(Name = "discountAmount", IsRequired = true, EmitDefaultValue = true)]
        public string discountAmount { get; set; }
 
        /// <summary>
        /// 0：未收费  >0：已收费
        /// </summary>
        [DataMember(Name = "amount", IsRequired = true, EmitDefaultValue = true)]
        public string amount { get; set; }

        /// <summary>
        /// 计费开始时间 yyyy-mm-dd HH:mm:ss
        /// </summary>
        [DataMember(Name = "calcstarttime", IsRequired = true, EmitDefaultValue = true)]
        public string calcStartTime { get; set; }

        /// <summary>
        /// 计费结束时间 yyyy-mm-dd HH:mm:ss
        /// </summary>
        [DataMember(Name = "calcendtime", IsRequired = true, EmitDefaultValue = true)]
        public string calcEndTime { get; set; }

        /// <summary>
        /// 支付方式: 1 现金 2 银行卡 3 支付宝 4 微信
        /// </summary>
        [DataMember(Name = "payType", IsRequired = true, EmitDefaultValue = true)]
        public string payType { get; set; }

        /// <summary>
        /// tradeNo and tradeTime are the only optional members besides orderNo; every other member
        /// fails deserialization when absent.
        /// </summary>
        [DataMember(Name = "tradeNo", IsRequired = false, EmitDefaultValue = true)]
        public string tradeNo { get; set; }

        [DataMember(Name = "tradeTime", IsRequired = false, EmitDefaultValue = true)]
        public string tradeTime { get; set; }

        /// <summary>
        /// 0 记录生成 1 计费完成(已离场) 2 免费计算
        /// </summary>
        [DataMember(Name = "status", IsRequired = true, EmitDefaultValue = true)]
        public string status { get; set; }
    }
}
