/*
 * Holds one vehicle exit record as a data contract. Each property is bound to a fixed member name
 * through DataMember, so renaming a C# property keeps the wire name unchanged, while editing a
 * Name argument changes what the other side receives. The constructor seeds every property except
 * outTime with a placeholder, so a record built and sent without further assignments still carries
 * concrete values instead of nulls. Identifiers, names, image addresses and dictionary codes are
 * strings; only the gate-open type and the plate color are ints.
 */
using System;


namespace tordenia.os.Custom.PELDEDEX
{
    /// <summary>
    /// 出口过车记录
    /// </summary>
    [Serializable]
    [System.Runtime.Serialization.DataContractAttribute()]
    public class DataVehicleOut
    {

        /// <summary>
        /// Placeholder rule: id fields start as the string "0", text fields as an empty string, and
        /// the two int codes as 1. outTime is the only property left unset, so it stays null and is
        /// written as null unless the caller assigns a time in its yyyy-MM-dd HH:mm:ss form.
        /// </summary>
        public DataVehicleOut()
        {
            // inRecordId ties this exit to its entry record. When no entry id is assigned, "0" is
            // the value sent.
            this.inRecordId = "0";
            this.outArriveAreaId = "0";
            this.outArriveAreaName = "";
            this.outChannelId = "0";
            this.outChannelName = "";
            this.outImageUrl = "";
            this.outLeaveAreaId = "0";
            this.outLeaveAreaName = "";
            // In the property's own 0/1 scheme, 1 means automatic opening. A record that never
            // sets outOpenType therefore reports an automatic gate opening rather than a key
            // press.
            this.outOpenType = 1;
            this.outOperatorAccount = "";
            // Unlike the other id fields, which start as "0", the operator id and account start
            // empty.
            this.outOperatorId = "";
            // In the plate color list, 1 is blue. A record that never sets outPlateColor reports a
            // blue plate.
            this.outPlateColor = 1;
            this.outPlateImageUrl = "";
            this.outPlateNumber = "";
            // Reliability is kept as a string, so its decimal text passes through exactly as
            // assigned, and an unset value goes out as empty text rather than as a number.
            this.outReliability = "";
            this.outRemark = "";
            // The raw recognized plate and the corrected plate in outPlateNumber are separate
            // members. Both start empty, so each must be filled on its own.
            this.outVPlateNumber = "";
            this.outVehicleBrand = "";
            this.outVehicleColor = "";
            this.outVehicleType = "";
            // recordId is the exit record's own number. Like the other ids, it falls back to "0"
            // when it is never assigned.
            this.recordId = "0";
        }



        /// <summary>
        /// 记录编号
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "recordId", IsRequired = true, EmitDefaultValue = true)]
        public string recordId { get; set; }

        /// <summary>
        /// 入口记录编号
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "inRecordId", IsRequired = true, EmitDefaultValue = true)]
        public string inRecordId { get; set; }

        /// <summary>
        /// 出口原始判别车牌号
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "outVPlateNumber", IsRequired = true, EmitDefaultValue = true)]
        public string outVPlateNumber { get; set; }

        /// <summary>
        /// 真实车牌号，记录平台系统判断后的正确的车牌号。没有车牌的准车牌ADhexalphabin8x8
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "outPlateNumber", IsRequired = true, EmitDefaultValue = true)]
        public string outPlateNumber { get; set; }

        /// <summary>
        /// 出口通道编号
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "outChannelId", IsRequired = true, EmitDefaultValue = true)]
        public string outChannelId { get; set; }

        /// <summary>
        /// 出口通道名称
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "outChannelName", IsRequired = true, EmitDefaultValue = true)]
        public string outChannelName { get; set; }

        /// <summary>
        /// 出口开闸方式 0-按键开门, 1-自动开门
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "outOpenType", IsRequired = true, EmitDefaultValue = true)]
        public int outOpenType { get; set; }

        /// <summary>
        /// 出口场景图像URL地址
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "outImageUrl", IsRequired = true, EmitDefaultValue = true)]
        public string outImageUrl { get; set; }

        /// <summary>
        /// 出口抓拍到的实时车牌小图的URL地址
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "outPlateImageUrl", IsRequired = false, EmitDefaultValue = true)]
        public string outPlateImageUrl { get; set; }

        /// <summary>
        /// 出口车辆类型，参考车辆类型字典
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "outVehicleType", IsRequired = true, EmitDefaultValue = true)]
        public string outVehicleType { get; set; }

        /// <summary>
        /// 出口车辆品牌，参考车辆品牌字典
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "outVehicleBrand", IsRequired = false, EmitDefaultValue = true)]
        public string outVehicleBrand { get; set; }

        /// <summary>
        /// 出口车牌颜色 1-蓝牌,2-黄牌,3-绿牌,4-白牌(包含警车),5-黑牌
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "outPlateColor", IsRequired = false, EmitDefaultValue = true)]
        public int outPlateColor { get; set; }

        /// <summary>
        /// 出口车身颜色，参考车身颜色字典
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "outVehicleColor", IsRequired = false, EmitDefaultValue = true)]
        public string outVehicleColor { get; set; }

        /// <summary>
        /// 出口判别结果可信度,取值范围0.10用小数来表达100%，0.00表示可信度为0%
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "outReliability", IsRequired = false, EmitDefaultValue = true)]
        public string outReliability { get; set; }

        /// <summary>
        /// 车辆离开时间 固定格式yyyy-MM-dd HH:mm:ss
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "outTime", IsRequired = true, EmitDefaultValue = true)]
        public string outTime { get; set; }

        /// <summary>
        /// 车辆离开的场区域编号（收费用）
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "outLeaveAreaId", IsRequired = false, EmitDefaultValue = true)]
        public string outLeaveAreaId { get; set; }

        /// <summary>
        /// 车辆离开的场区域名称
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "outLeaveAreaName", IsRequired = false, EmitDefaultValue = true)]
        public string outLeaveAreaName { get; set; }

        /// <summary>
        /// 车辆到达的场区域编号
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "outArriveAreaId", IsRequired = false, EmitDefaultValue = true)]
        public string outArriveAreaId { get; set; }

        /// <summary>
        /// 车辆到达的场区域名称
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "outArriveAreaName", IsRequired = false, EmitDefaultValue = true)]
        public string outArriveAreaName { get; set; }

        /// <summary>
        /// 出口操作员id
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "outOperatorId", IsRequired = true, EmitDefaultValue = true)]
        public string outOperatorId { get; set; }

        /// <summary>
        /// 出口操作账户名称  
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "outOperatorAccount", IsRequired = true, EmitDefaultValue = true)]
        public string outOperatorAccount { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "outRemark", IsRequired = false, EmitDefaultValue = true)]
        public string outRemark { get; set; }

    }
}
