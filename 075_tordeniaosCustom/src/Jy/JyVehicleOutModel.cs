/*
 * Builds the vehicle-exit message for the Jy platform. The constructor fills the shared fields: a
 * local millisecond timestamp, an MD5-based sign over the app key and that timestamp, and the app
 * and parking-lot ids from JyConfig. From then adds only the plate number and the exit time. The
 * other body fields keep their defaults unless a caller sets them.
 */
using tordenia.os.Util;
using tordenia.os.Pub.Sync.HstParkEnter;
using tordenia.os.Pub.Sync.HstParkLeave;
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Jy
{
    /// <summary>
    /// 车辆出场信息
    /// </summary>
    [DataContract]
    public class JyVehicleOutModel
    {
        /// <summary>
        /// Every instance gets its own timestamp and sign, including those created by From, because
        /// an object initializer runs after the constructor.
        /// </summary>
        public JyVehicleOutModel()
        {
            Timestamp = DateUtil.CreateLocalTimestampMs(DateTime.Now);
            // The sign covers only the app key and the timestamp, not the body fields. If
            // Timestamp is changed later, Sign has to be recomputed with the same format string.
            Sign = SecurityUtil.MD5Encrypt32(string.Format("appkey={0}&timestamp={1}",JyConfig.AppKey,Timestamp));
            AppId = JyConfig.AppId;
            ParkingLotId = JyConfig.Id;
        }

        #region ...client使用...

        /// <summary>
        /// 从jyHstLeaveModel中，获取用于提交华迈云的车辆出场信息
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public static JyVehicleOutModel From(HstParkLeaveModel model)
        {
            // A null leave record gives null instead of a half-filled message.
            if (model == null)
            {
                return null;
            }

            // ActTime is parsed with DateUtil.FromLongText and rendered in 24-hour form, so a 9:30
            // PM exit reads "21:30:00". CarType, EnterTime and ParkingTotal stay null, and
            // ParkingFree stays 0.
            return new JyVehicleOutModel
            {
                PlateNumber = model.CarNumber,
                ExitTime = DateUtil.FromLongText(model.ActTime).ToString("yyyy-MM-dd HH:mm:ss"),
            };
        }

        #endregion ...client使用...

        #region ...base model...

        #region 公用字段
        /// <summary>
        /// 应用标识
        /// </summary>
        [DataMember(Name = "appId")]
        public string AppId { get; set; }

        /// <summary>
        /// 停车场标识
        /// </summary>
        [DataMember(Name = "parkingLotId")]
        public string ParkingLotId { get; set; }
        /// <summary>
        /// 时间戳（13位）
        /// </summary>
        [DataMember(Name = "timestamp")]
        public long Timestamp { get; set; }
        /// <summary>
        /// 签名
        /// </summary>
        [DataMember(Name = "sign")]
        public string Sign { get; set; }
        #endregion 公用字段

        #region model字段
        /// <summary>
        /// 车牌号码
        /// </summary>
        [DataMember(Name = "plateNumber")]
        public string PlateNumber { get; set; }

        /// <summary>
        /// 车辆类型
        /// </summary>
        [DataMember(Name = "carType")]
        public string CarType { get; set; }

        /// <summary>
        /// 入场时间（yyyy-MM-dd  HH:mm:ss）
        /// </summary>
        [DataMember(Name = "enterTime")]
        public string EnterTime { get; set; }

        /// <summary>
        /// 出场时间（yyyy-MM-dd  HH:mm:ss）
        /// </summary>
        [DataMember(Name = "exitTime")]
        public string ExitTime { get; set; }

        /// <summary>
        /// 总车位数
        /// </summary>
        [DataMember(Name = "parkingTotal")]
        public string ParkingTotal { get; set; }
        /// <summary>
        /// 剩余车位数
        /// </summary>
        [DataMember(Name = "parkingFree")]
        public int ParkingFree { get; set; }
        #endregion model字段

        #endregion ...base model...
    }
}
