/*
 * Builds the parking-space count message for the Jy platform. Each new instance stamps itself with
 * the current time in milliseconds, a signature and the configured app and lot IDs. From then
 * copies space totals from an area's real-time stall info.
 */
using System;
using System.Runtime.Serialization;
using tordenia.os.Util;

namespace tordenia.os.Custom.Jy
{
    [DataContract()]
    public class JyParkingCountModel
    {
        /// <summary>
        /// appId
        /// </summary>
        [DataMember(Name = "appId")]
        public string AppId { get; set; }
        /// <summary>
        /// 车场Id
        /// </summary>
        [DataMember(Name = "parkingLotId")]
        public string ParkingLotId { get; set; }
        [DataMember(Name = "timestamp")]
        public long Timestamp { set; get; }
        [DataMember(Name = "sign")]
        public string Sign { set; get; }
        /// <summary>
        /// 车位总数
        /// </summary>
        [DataMember(Name = "parkingTotal")]
        public int ParkingTotal { get; set; }
        /// <summary>
        /// 已使用数
        /// </summary>
        [DataMember(Name = "parkingUsed")]
        public int ParkingUsed { get; set; }
        /// <summary>
        /// 剩余车位
        /// </summary>
        [DataMember(Name = "parkingFree")]
        public int ParkingFree { get; set; }

        public JyParkingCountModel()
        {
            Timestamp = DateUtil.CreateLocalTimestampMs(DateTime.Now);
            // The signature is the MD5 of "appkey={AppKey}&timestamp={Timestamp}", so it covers
            // only the key and the time, not the space counts.
            Sign = SecurityUtil.MD5Encrypt32(string.Format("appkey={0}&timestamp={1}",JyConfig.AppKey , Timestamp));
            AppId = JyConfig.AppId;
            ParkingLotId = JyConfig.Id;
        }

        public static JyParkingCountModel From(Park.Area.AreaRealtimeStallInfo model)
        {
            if (model == null)
            {
                return null;
            }
            // Used spaces are derived as Total minus Available: Total 100 and Available 30 give
            // ParkingUsed 70 and ParkingFree 30. A null source returns null, not an empty model.
            return new JyParkingCountModel() { ParkingTotal = model.Total, ParkingUsed = model.Total - model.Available, ParkingFree = model.Available };
        }
    }
}
