using tordenia.os.Pub.Sync.HstParkEnter;
using tordenia.os.Util;
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Jy
{
    /// <summary>
    /// 表示车辆入场的模型。
    /// </summary>
    [DataContract]
    public class JyVehicleInModel
    {
        /// <summary>
        /// 通信标识。
        /// </summary>
        [DataMember(Name = "appId")]
        public string AppId { get; set; }
        /// <summary>
        /// 停车场标识。
        /// </summary>
        [DataMember(Name = "parkingLotId")]
        public string ParkingLotId { get; set; }
        /// <summary>
        /// 发起请求的时间戳。
        /// </summary>
        [DataMember(Name = "timestamp")]
        public long Timestamp { get; set; }
        /// <summary>
        /// Md5签名，签名原文规则：appkey=xxxx&timestamp=xxxx。
        /// </summary>
        [DataMember(Name = "sign")]
        public string Sign { get; set; }
        /// <summary>
        /// 车牌号。
        /// </summary>
        [DataMember(Name = "plateNumber")]
        public string PlateNumber { get; set; }
        /// <summary>
        /// 车辆车型。
        /// </summary>
        [DataMember(Name = "carType")]
        public string CarType { get; set; }
        /// <summary>
        /// 进场时间，如2018-01-23 12:00:00格式。
        /// </summary>
        [DataMember(Name = "enterTime")]
        public string EnterTime { get; set; }
        /// <summary>
        /// 停车场总车位数量。
        /// </summary>
        [DataMember(Name = "parkingTotal")]
        public string ParkingTotal { get; set; }
        /// <summary>
        /// 停车场剩余停车位数量。
        /// </summary>
        [DataMember(Name = "parkingFree")]
        public int ParkingFree { get; set; }
        /// <summary>
        /// 初始化车辆入场的模型。
        /// </summary>
        public JyVehicleInModel()
        {
            // The timestamp is taken in milliseconds at construction, and the sign below is
            // computed from it, so Timestamp must not be changed afterwards or the sign no longer
            // matches.
            this.Timestamp = DateUtil.CreateLocalTimestampMs(DateTime.Now);
            // Sign is the 32-character MD5 of "appkey={key}&timestamp={Timestamp}", for example
            // "appkey=k&timestamp=1516680000000".
            this.Sign = SecurityUtil.MD5Encrypt32(string.Format("appkey={0}&timestamp={1}", JyConfig.AppKey, this.Timestamp));
            this.AppId = JyConfig.AppId;
            this.ParkingLotId = JyConfig.Id;
        }
        /// <summary>
        /// 返回根据指定车辆进场事件模型对象初始化的车辆入场模型。
        /// </summary>
        /// <param name="model">用于初始化的车辆进场事件。</param>
        /// <returns />
        public static JyVehicleInModel From(HstParkEnterModel model)
        {
            // A null event gives a null model, so callers must check the result.
            if (model == null) return null;

            // Going through the constructor fills AppId, ParkingLotId, Timestamp and Sign from
            // JyConfig; ParkingTotal and ParkingFree stay at their defaults.
            return new JyVehicleInModel
            {
                PlateNumber = model.CarNumber,
                EnterTime = DateUtil.FromLongText(model.ActTime).ToString("yyyy-MM-dd HH:mm:ss"),
            };
        }
    }
}
