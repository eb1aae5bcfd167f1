/*
 * Builds the JSON entry-record payload, either by hand or from an HstParkEnterModel through From.
 * The parameterless constructor always fills ParkCode from SzZhtcConfig. From builds a fresh
 * object through that constructor, so the result carries the configured park code. From copies the
 * record id, plate, controller number and entry time. It leaves the car colour, entrance name,
 * photo id and Field1 unset.
 */
using System.Runtime.Serialization;
using tordenia.os.Pub.Sync.HstParkEnter;
using tordenia.os.Util;

namespace tordenia.os.Custom.SzZhtc {
    /// <summary>
    /// Int members marked EmitDefaultValue = false are left out of the serialized output while they
    /// hold 0. Unmarked string members are still written when null.
    /// </summary>
    [DataContract]
    public class SzZhtcEnterRecordRequest
    {
        /// <summary>
        /// 入场记录id
        /// </summary>
        [DataMember(Name = "id")]
        public string Id { get; set; }
        /// <summary>
        /// 车辆颜色：0-未知，1-白色，2-灰色，3-黑色，4-红色， 5-深蓝色，6-蓝色，7-黄色，8-绿色，9-棕色，10-粉色，
        /// 11-紫色，12-青色，13-橙色，14-金色，15-其它，16-车身无漆面(99-其它)
        /// </summary>
        [DataMember(Name = "carColor", EmitDefaultValue = false, IsRequired = false)]
        public int CarColor { get; set; }
        /// <summary>
        /// 车辆型号 0-未知, 1-小型车， 2-大型车，3-摩托车
        /// </summary>
        [DataMember(Name = "carModel", EmitDefaultValue = false, IsRequired = false)]
        public int CarModel { get; set; }
        /// <summary>
        /// 车牌号码
        /// </summary>
        [DataMember(Name = "plateNo")]
        public string PlateNo { get; set; }
        /// <summary>
        /// 0-未知，1-蓝牌，2-黑牌，3-黄牌，4-白牌，5-渐变绿牌，6-黄绿双拼牌，7-其他
        /// </summary>
        [DataMember(Name = "plateColor", EmitDefaultValue = false, IsRequired = false)]
        public int PlateColor { get; set; }
        /// <summary>
        /// 停车场编码
        /// </summary>
        [DataMember(Name = "parkCode")]
        public string ParkCode { get; set; }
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
        /// 入场记录的时间(yyyy-MM-dd HH:mm:ss)
        /// </summary>
        [DataMember(Name = "enterTime")]
        public string EnterTime { get; set; }
        /// <summary>
        /// 车位预约码
        /// </summary>
        [DataMember(Name = "bookCode", EmitDefaultValue = false, IsRequired = false)]
        public string BookCode { get; set; }
        /// <summary>
        /// 车辆入场照片Id
        /// </summary>
        [DataMember(Name = "entryCarPhotoId")]
        public string EntryCarPhotoId { get; set; }
        /// <summary>
        /// 备用字段1
        /// </summary>
        [DataMember(Name = "field1")]
        public string Field1 { get; set; }

        /// <summary>
        /// Ignores the instance it is called on and returns a new request. It returns null when the
        /// model is null or has no HZuId, because that id becomes the record Id.
        /// </summary>
        public SzZhtcEnterRecordRequest From(HstParkEnterModel model) {
            if (model == null || string.IsNullOrEmpty(model.HZuId)) {
                return null;
            }

            // CarModel is fixed at 2. PlateColor comes from SzZhtcUtil.GetPlateColor, so "黄"
            // becomes 5. EnterTime is ActTime parsed by DateUtil.FromLongText and then reformatted
            // by DateUtil.Format.
            var request =  new SzZhtcEnterRecordRequest() {
                Id = model.HZuId,
                CarModel = 2,
                PlateNo = model.CarNumber,
                PlateColor = SzZhtcUtil.GetPlateColor(model.PlateColor),
                EntranceCode = model.ControllerNo, 
                EnterTime = DateUtil.Format(DateUtil.FromLongText(model.ActTime)),
                BookCode = "",
            };
            return request;
        }
        /// <summary>
        /// Deserialization through DataContract does not run this constructor, so only objects
        /// built in code get the configured ParkCode.
        /// </summary>
        public SzZhtcEnterRecordRequest() {
            ParkCode = SzZhtcConfig.ParkCode;
        }
    }
}
