/*
 * Data contract for changing a parking record. It carries both entry data (time, entrance code,
 * photo) and exit data (leave time, exit code, photo) along with the plate and two spare fields.
 * It has no constructor, so unlike the entry request, ParkCode is not filled from config. It stays
 * null unless set.
 */
using System.Runtime.Serialization;

namespace tordenia.os.Custom.SzZhtc {

    /// <summary>
    /// Members marked EmitDefaultValue = false are omitted while at their default: ParkCode,
    /// EntranceName, LeaveTime, ExitName and BookCode when null, and PlateColor, CarColor and
    /// CarModel when 0. The other members are written even when null.
    /// </summary>
    [DataContract]
    public class SzZhtcModiRecordRequest {
        /// <summary>
        /// 停车停车记录id
        /// </summary>
        [DataMember(Name = "id")]
        public string Id { get; set; }
        
        /// <summary>
        /// 停车场编号
        /// </summary>
        [DataMember(Name = "parkCode", EmitDefaultValue = false, IsRequired = false)]
        public string ParkCode { get; set; }
        
        /// <summary>
        /// 车牌号码
        /// </summary>
        [DataMember(Name = "plateNo")]
        public string PlateNo { get; set; }
        
        /// <summary>
        /// 车牌颜色
        /// 0-未知，1-蓝牌，2-黑牌，3-黄牌，4-白牌，5-渐变绿牌，6-黄绿双拼牌，7-其他
        /// </summary>
        [DataMember(Name = "plateColor", EmitDefaultValue = false, IsRequired = false)]
        public int PlateColor { get; set; }
        
        /// <summary>
        /// 车辆颜色
        /// 0-未知，1-白色，2-灰色，3-黑色，4-红色， 5-深蓝色，6-蓝色，7-黄色，8-绿色，9-棕色，10-粉色，
        /// 11-紫色，12-青色，13-橙色，14-金色，15-其它
        /// </summary>
        [DataMember(Name = "carColor", EmitDefaultValue = false, IsRequired = false)]
        public int CarColor { get; set; }
        /// <summary>
        /// 车辆型号（不填）0-未知,1-小型车，2-大型车，3-摩托车
        /// </summary>
        [DataMember(Name = "carModel", EmitDefaultValue = false, IsRequired = false)]
        public int CarModel { get; set; }
        /// <summary>
        /// 停车记录的入场时间(yyyy-MM-dd HH:mm:ss)
        /// </summary>
        [DataMember(Name = "enterTime")]
        public string EnterTime { get; set; }
        /// <summary>
        /// 入场设备标识
        /// </summary>
        [DataMember(Name = "entranceCode")]
        public string EntranceCode { get; set; }
        /// <summary>
        /// 入场设备名称
        /// </summary>
        [DataMember(Name = "entranceName", EmitDefaultValue = false, IsRequired = false)]
        public string EntranceName { get; set; }
        /// <summary>
        /// 车辆入场照片Id
        /// </summary>
        [DataMember(Name = "entryCarPhotoId")]
        public string EntryCarPhotoId { get; set; }
        /// <summary>
        /// 离场时间(yyyy-MM-dd HH:mm:ss)
        /// </summary>
        [DataMember(Name = "leaveTime", EmitDefaultValue = false, IsRequired = false)]
        public string LeaveTime { get; set; }
        /// <summary>
        /// 出场设备唯一编码
        /// </summary>
        [DataMember(Name = "exitCode")]
        public string ExitCode { get; set; }
        /// <summary>
        /// 出场设备名称
        /// </summary>
        [DataMember(Name = "exitName", EmitDefaultValue = false, IsRequired = false)]
        public string ExitName { get; set; }
        /// <summary>
        /// 车辆出场照片Id
        /// </summary>
        [DataMember(Name = "exitCarPhotoId")]
        public string ExitCarPhotoId { get; set; }
        /// <summary>
        /// 车位预约码
        /// </summary>
        [DataMember(Name = "bookCode", EmitDefaultValue = false, IsRequired = false)]
        public string BookCode { get; set; }
        /// <summary>
        /// 备用字段1
        /// </summary>
        [DataMember(Name = "field1")]
        public string Field1 { get; set; }
        /// <summary>
        /// 备用字段2
        /// </summary>
        [DataMember(Name = "field2")]
        public string Field2 { get; set; }
    }
}
