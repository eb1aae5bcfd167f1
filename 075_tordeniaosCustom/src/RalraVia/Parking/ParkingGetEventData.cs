using System;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.RalraVia.Parking
{
    /// <summary>
    /// Entry or exit event with base64 images; public fields serialize by their DataMember names,
    /// so renaming a field does not change the wire format.
    /// </summary>
    [Serializable]
    [DataContract]
    public class ParkingGetEventData
    {
        /// <summary>
        /// 设备编号唯一
        /// </summary>
        [DataMember(Name = "deviceId")]
        public string deviceId;

        /// <summary>
        /// 采集通道号
        /// </summary>
        [DataMember(Name = "channel")]
        public int channel;

        /// <summary>
        /// 进出场
        /// 65536-缺少车牌异常 ;65537-车压压杆异常;131073-车牌不符合规范异常;131074-驶离未付款异常;131075-驶入未收费人工确认;131076-缴费订单金额不一致;131077-缴费支持二维码与实收金额不符
        /// </summary>
        [DataMember(Name = "entranceCode")]
        public string entranceCode;

        /// <summary>
        /// 车牌号
        /// </summary>
        [DataMember(Name = "plateNo")]
        public string plateNo;

        /// <summary>
        /// 车牌类型
        /// 对字典./api/BasicCode/v1/queryPlateCodes的返回值
        /// </summary>
        [DataMember(Name = "plateCode")]
        public int plateCode;

        /// <summary>
        /// 车牌颜色
        /// 对应字典./api/BasicCode/v1/queryPlateCodes的返回值
        /// </summary>
        [DataMember(Name = "plateColor")]
        public string plateColor;

        /// <summary>
        /// 车辆类型
        /// 对应字典./api/BasicCode/v1/queryCarCodes的返回值
        /// </summary>

        [DataMember(Name = "carCode")]
        public int carCode;

        /// <summary>
        /// 事件触发时间戳格式yyyy-MM-dd HH:mm:ss
        /// </summary>
        [DataMember(Name = "triggerTime")]
        public string triggerTime;

        /// <summary>
        /// 事件触发代码
        /// 对字典./api/BasicCode/v1/queryEventCodes的返回值
        /// </summary>
        [DataMember(Name = "eventCode")]
        public int eventCode;

        /// <summary>
        /// 事件图片-base64
        /// </summary>
        [DataMember(Name = "eventPic")]
        public string eventPic;

        /// <summary>
        /// 车牌图片-base64
        /// </summary>
        [DataMember(Name = "platePic")]
        public string platePic;
        
    }

}
