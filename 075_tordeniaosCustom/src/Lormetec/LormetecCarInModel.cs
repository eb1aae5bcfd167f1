/*
 * Collects car-in events in data_items. Each FromCarIn call converts one CarInDetailModel into an
 * item and appends it, so repeated calls build a batch. The event id and the entry device id both
 * come from LormetecConfig.GetGUID with the same fixed prefix, taking the sequence number and the
 * control address respectively.
 */
using tordenia.os.Park.Car;
using tordenia.os.Util;
using System.Collections.Generic;

namespace tordenia.os.Custom.Lormetec
{
    /// <summary>
    /// 车辆入场上传（ThirdAPI_carIn）：与出场上传同样的事件项，入场一侧的字段
    /// </summary>
    public class LormetecCarInModel
    {
        public LormetecCarInModel()
        {
            // The list starts empty, so FromCarIn can append without a null check.
            this.data_items = new List<LormetecCarInItem>();
        }
        public List<LormetecCarInItem> data_items { get; set; }
        public void FromCarIn(CarInDetailModel model)
        {
            LormetecCarInItem item = new LormetecCarInItem();
            // 入场事件的Id与出场上传的 park_in_id 同一前缀同一序号，两边对得上
            item.item_id = LormetecConfig.GetGUID("E163F107018CAF0387C1A0BCA1705491", model.InSeqNo.ToString());
            item.park_id = LormetecConfig.ParkID;
            // Every car-in item gets the same event type.
            item.event_type = "BRUSHCARD";
            item.car_no = model.InLicensePlate;
            // A blank plate colour defaults to "BLUE"; any other value is mapped through
            // GetLormetecPlateColor.
            item.car_color = string.IsNullOrWhiteSpace(model.PlateColor) ? "BLUE" : LormetecConfig.GetLormetecPlateColor(model.PlateColor);
            // The time is written in 24-hour format, in InDate's own time zone, with no
            // conversion.
            item.in_time = model.InDate.ToString("yyyy-MM-dd HH:mm:ss");
            item.in_equipment_id = LormetecConfig.GetGUID("E163F107018CAF0387C1A0BCA1705491", model.InControlAddr.ToString());
            item.remark = model.InRemark;
            // The timestamp records when the item was built, not when the car entered.
            item.timestamp = DateUtil.CreateTimestamp();
            this.data_items.Add(item);
        }
    }

    public class LormetecCarInItem
    {
        /// 事件Id，全局唯一
        public string item_id { get; set; }
        /// 停车场编码
        public string park_id { get; set; }
        /// 事件类型
        public string event_type { get; set; }
        /// 车牌号
        public string car_no { get; set; }
        /// 车牌颜色
        public string car_color { get; set; }
        /// 入口时间( yyyy-MM-dd HH:mm:ss)
        public string in_time { get; set; }
        /// 事件入口设备编号
        public string in_equipment_id { get; set; }
        /// 备注
        public string remark { get; set; }
        /// 时间戳
        public long timestamp { get; set; }
    }
}
