/*
 * Describes one car entry record in the shape the reporting contract serializes: pass record ID,
 * plate and colour, entry time as text, entry gate number and name, payment kind and visit reason.
 */
using System.Runtime.Serialization;

namespace ALROREN.Center.ReportData {
    /// <summary>
    /// Every member is marked required and emitted even at its default, so a null string or a
    /// FuncType of 0 still appears in the output, and each member is written under its given name,
    /// with FuncType sent as "funcType".
    /// </summary>
    [DataContract]
    public class ParkInDataModel {
        /// <summary>
        /// 车辆通行记录ID
        /// </summary>
        [DataMember(Name = "cardInId", IsRequired = true, EmitDefaultValue = true)]
        public string cardInId { get; set; }

        /// <summary>
        /// 车牌
        /// </summary>
        [DataMember(Name = "plateNo", IsRequired = true, EmitDefaultValue = true)]
        public string plateNo { get; set; }

        /// <summary>
        /// 车牌颜色
        /// </summary>
        [DataMember(Name = "plateColor", IsRequired = true, EmitDefaultValue = true)]
        public string plateColor { get; set; }

        /// <summary>
        /// 进场时间
        /// </summary>
        [DataMember(Name = "inDate", IsRequired = true, EmitDefaultValue = true)]
        public string inDate { get; set; }

        /// <summary>
        /// 进场出口编编号
        /// </summary>
        [DataMember(Name = "inControllerNo", IsRequired = true, EmitDefaultValue = true)]
        public string inControllerNo { get; set; }

        /// <summary>
        /// 进口出口名字
        /// </summary>
        [DataMember(Name = "inControllerName", IsRequired = true, EmitDefaultValue = true)]
        public string inControllerName { get; set; }

        /// <summary>
        /// 缴费方式：1：普通缴费,2:预缴费 3:无需缴费（月卡车、免费车......） 4:临时免费
        /// </summary>
        [DataMember(Name = "funcType", IsRequired = true, EmitDefaultValue = true)]
        public int FuncType { get; set; }

        /// <summary>
        /// 入场原因；or来访事由
        /// </summary>
        [DataMember(Name = "visitReason", IsRequired = true, EmitDefaultValue = true)]
        public string visitReason { get; set; }
    }
}
