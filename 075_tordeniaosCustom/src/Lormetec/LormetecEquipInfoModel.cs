using tordenia.os.Pub.Device;
using tordenia.os.Park.Controller;
using tordenia.os.Util;
using System.Collections.Generic;

namespace tordenia.os.Custom.Lormetec
{
    /// <summary>
    /// Wraps device rows in data_items for a batch upload; one instance may gather several
    /// controllers.
    /// </summary>
    public class LormetecEquipInfoModel
    {
        /// <summary>
        /// 停车场设备项
        /// </summary>
        public List<LormetecEquipInfoItem> data_items { get; set; }
        public LormetecEquipInfoModel()
        {
            data_items = new List<LormetecEquipInfoItem>();
        }
        /// <summary>
        /// Appends one row per call, so calling twice for the same controller yields duplicate rows
        /// with the same item_id.
        /// </summary>
        public void From(ControllerModel model)
        {
            LormetecEquipInfoItem item = new LormetecEquipInfoItem();
            // The item id is derived from the fixed key plus the controller address, so the same
            // address always maps to the same id across uploads.
            item.item_id = LormetecConfig.GetGUID("E163F107018CAF0387C1A0BCA1705491", model.Address);
            item.equip_code = model.DeviceID.ToString();
            item.equip_name = model.FullName;
            // Every controller is reported with the same fixed type class.
            item.type_class = "0201";
            // The literal text NULL is sent, not a JSON null, to mark a device with no parent.
            item.father_id = "NULL";
            item.delete_flag = false;
            item.park_id = LormetecConfig.ParkID;
            // Fields not set here (floor, door count, channel, io_type and others) go out as 0 or
            // null.
            item.timestamp = DateUtil.CreateTimestamp();
            data_items.Add(item);
        }
    }
    public class LormetecEquipInfoItem
    {
        /// <summary>
        ///停车场设备ID.(GUID)
        /// </summary>
        public string item_id { get; set; }
        /// <summary>
        /// 设备编码
        /// </summary>
        public string equip_code { get; set; }
        /// <summary>
        /// 设备名称
        /// </summary>
        public string equip_name { get; set; }
        /// <summary>
        /// 设备类型
        /// </summary>
        public string type_class { get; set; }
        /// <summary>
        /// 父设备编码
        /// </summary>
        public string father_id { get; set; }
        /// <summary>
        /// 设备删除标识
        /// </summary>
        public bool delete_flag { get; set; }
        /// <summary>
        /// 停车场编码
        /// </summary>
        public string park_id { get; set; }
        /// <summary>
        /// 层高
        /// </summary>
        public int common_floor { get; set; }
        /// <summary>
        /// 出入口数量
        /// </summary>
        public int door_count { get; set; }
        /// <summary>
        /// 设备唯一编码
        /// </summary>
        public string equip_only_code { get; set; }
        /// <summary>
        /// 同步时间戳 毫秒
        /// </summary>
        public long timestamp { get; set; }
        /// <summary>
        /// 通道号
        /// </summary>
        public int channel_no { get; set; }
        /// <summary>
        /// 通道进出类型(设备类型) 0 未知的停车场通道 1 停车场进口 2 停车场出口
        /// </summary>
        public string passgate_id { get; set; }
        /// <summary>
        /// 通道进出类型(0未知1进2出)
        /// </summary>
        public int io_type { get; set; }
    }
}
