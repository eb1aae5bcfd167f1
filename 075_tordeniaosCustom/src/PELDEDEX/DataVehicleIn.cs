/*
 * Data contract for one vehicle entry record, sent with the member names given in each DataMember.
 * The constructor gives every member except inTime a default value. ID fields default to the
 * string "0", text fields to empty, and the open type and plate colour to 1. inReliability
 * defaults to "99.9" and isWhole to 0. inTime is never set here, so unless a caller assigns it, it
 * stays null even though it is marked required.
 */
using System;
using System.Runtime.Serialization;

 
namespace tordenia.os.Custom.PELDEDEX
{
    /// <summary>
    /// With DataContract, the contract serializer writes only members marked DataMember. Every
    /// member here sets EmitDefaultValue to true, so default and null values are still written out.
    /// </summary>
    [Serializable]
    [DataContract]
    public class DataVehicleIn
    {
        /// <summary>
        /// The defaults keep the required string members non-null, so a record built with only a
        /// few assignments still serializes every field with a value.
        /// </summary>
        public DataVehicleIn()
        {
            // Area, channel, operator and record IDs are strings, and "0" serves as their
            // placeholder when no real ID has been assigned.
            inArriveAreaId = "0";
            inArriveAreaName = "";
            inChannelId = "0";
            inChannelName = "";
            inImageUrl = "";
            inLeaveAreaId = "0";
            inLeaveAreaName = "";
            // inOpenType starts at 1, since it is an int and must carry some code when the caller
            // sets none.
            inOpenType = 1;
            inOperatorAccount = "";
            inOperatorId = "0";
            // Plate colour 1 is the first entry in the colour list on inPlateColor. It is also the
            // value GetPlateColorCode returns for empty or unknown colour names.
            inPlateColor = 1;
            inPlateImageUrl = "";
            inPlateNumber = "";
            // Reliability is sent as a string, so the default is the text "99.9" rather than a
            // number.
            inReliability = "99.9";
            inRemark = "";
            inVPlateNumber = "";
            inVehicleBrand = "";
            inVehicleColor = "";
            inVehicleType = "";
            // isWhole defaults to 0, the first of the two values its comment describes; it is also
            // the one member here marked optional that is an int.
            isWhole = 0;
            // recordId is set last and to "0", matching the other ID placeholders, so a record
            // that never received a real sequence number is still sent with one.
            recordId = "0";
        }
        /// <summary>
        /// 记录序号
        /// </summary>
        [DataMember(Name = "recordId", IsRequired = true, EmitDefaultValue = true)]
        public string recordId { get; set; }

        /// <summary>
        /// 1代表验证车牌号码为空时不生成通行数据，0代表验证
        /// </summary>
        [DataMember(Name = "isWhole", IsRequired = false, EmitDefaultValue = true)]
        public int isWhole { get; set; }

        /// <summary>
        /// 虚拟车牌
        /// </summary>
        [DataMember(Name = "inVPlateNumber", IsRequired = true, EmitDefaultValue = true)]
        public string inVPlateNumber { get; set; }

        /// <summary>
        /// 实际车牌
        /// </summary>

        [DataMember(Name = "inPlateNumber", IsRequired = true, EmitDefaultValue = true)]
        public string inPlateNumber { get; set; }
        /// <summary>
        /// 通道ID
        /// </summary>

        [DataMember(Name = "inChannelId", IsRequired = true, EmitDefaultValue = true)]
        public string inChannelId { get; set; }
        /// <summary>
        /// 通道名称
        /// </summary>

        [DataMember(Name = "inChannelName", IsRequired = true, EmitDefaultValue = true)]
        public string inChannelName { get; set; }

        /// <summary>
        /// 开杠类型
        /// </summary>

        [DataMember(Name = "inOpenType", IsRequired = true, EmitDefaultValue = true)]
        public int inOpenType { get; set; }

        /// <summary>
        /// 车号Base64
        /// </summary>

        [DataMember(Name = "inImageUrl", IsRequired = true, EmitDefaultValue = true)]
        public string inImageUrl { get; set; }

        /// <summary>
        /// 原车牌Base64
        /// </summary>

        [DataMember(Name = "inPlateImageUrl", IsRequired = false, EmitDefaultValue = true)]
        public string inPlateImageUrl { get; set; }

        /// <summary>
        /// 车类型
        /// </summary>

        [DataMember(Name = "inVehicleType", IsRequired = true, EmitDefaultValue = true)]
        public string inVehicleType { get; set; }

        /// <summary>
        /// 车辆型号
        /// </summary>

        [DataMember(Name = "inVehicleBrand", IsRequired = false, EmitDefaultValue = true)]
        public string inVehicleBrand { get; set; }

        /// <summary>
        /// 车牌颜色：1 - 蓝色
        /// 2 - 黄色
        /// 3 - 白色
        /// 4 - 黑色
        /// 5 - 绿色
        /// </summary>

        [DataMember(Name = "inPlateColor", IsRequired = false, EmitDefaultValue = true)]
        public int inPlateColor { get; set; }

        /// <summary>
        /// 车辆颜色
        /// </summary>

        [DataMember(Name = "inVehicleColor", IsRequired = true, EmitDefaultValue = true)]
        public string inVehicleColor { get; set; }

        /// <summary>
        /// 自动识别车牌可信度
        /// </summary>

        [DataMember(Name = "inReliability", IsRequired = false, EmitDefaultValue = true)]
        public string inReliability { get; set; }

        /// <summary>
        /// 时间
        /// </summary>

        [DataMember(Name = "inTime", IsRequired = true, EmitDefaultValue = true)]
        public string inTime { get; set; }

        /// <summary>
        /// 上个区域ID
        /// </summary>

        [DataMember(Name = "inLeaveAreaId", IsRequired = false, EmitDefaultValue = true)]
        public string inLeaveAreaId { get; set; }

        /// <summary>
        /// 上个区域名称/
        /// </summary>

        [DataMember(Name = "inLeaveAreaName", IsRequired = false, EmitDefaultValue = true)]
        public string inLeaveAreaName { get; set; }

        /// <summary>
        /// 目标区域ID
        /// </summary>

        [DataMember(Name = "inArriveAreaId", IsRequired = false, EmitDefaultValue = true)]
        public string inArriveAreaId { get; set; }

        /// <summary>
        /// 目标区域名称
        /// </summary>

        [DataMember(Name = "inArriveAreaName", IsRequired = false, EmitDefaultValue = true)]
        public string inArriveAreaName { get; set; }

        /// <summary>
        /// 操作员Id
        /// </summary>

        [DataMember(Name = "inOperatorId", IsRequired = true, EmitDefaultValue = true)]
        public string inOperatorId { get; set; }

        /// <summary>
        /// 操作员账号
        /// </summary>

        [DataMember(Name = "inOperatorAccount", IsRequired = true, EmitDefaultValue = true)]
        public string inOperatorAccount { get; set; }
        /// <summary>
        /// 备注
        /// </summary>

        [DataMember(Name = "inRemark", IsRequired = false, EmitDefaultValue = true)]
        public string inRemark { get; set; }
    }
 
}
