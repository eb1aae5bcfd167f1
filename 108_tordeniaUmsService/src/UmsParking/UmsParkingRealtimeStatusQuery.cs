using System.Runtime.Serialization;

namespace tordenia.UmsService.UmsParking
{
    /// <summary>
    /// The realtime status payload sits under the "data" key, next to the base response fields.
    /// </summary>
    [DataContract]
    public class UmsParkingRealtimeStatusQueryResponse : UmsParkingResponse2
    {
        /// <summary>
        /// 停车场实时状态数据
        /// </summary>
        [DataMember(Name = "data")]
        public UmsParkingRealtimeStatusQueryResponseData Data { get; set; }
    }

    [DataContract]
    public class UmsParkingRealtimeStatusQueryResponseData
    {
        /// <summary>
        /// 商户ID
        /// </summary>
        [DataMember(Name = "appId")]
        public string AppId { get; set; }

        /// <summary>
        /// 银联停车平台中的停车场ID
        /// </summary>
        [DataMember(Name = "parkId")]
        public string ParkCode { get; set; }

        /// <summary>
        /// 停车场全称
        /// </summary>
        [DataMember(Name = "parkName")]
        public string ParkName { get; set; }

        /// <summary>
        /// 纬度坐标,需符合国测局坐标系
        /// </summary>
        [DataMember(Name = "lat")]
        public float Lat { get; set; }

        /// <summary>
        /// 经度坐标,需符合国测局坐标系
        /// </summary>
        [DataMember(Name = "lon")]
        public float Lon { get; set; }

        /// <summary>
        /// 车位状态
        /// empty 空，
        /// normal 普通( 15%<剩余车位<满位)，
        /// busy 繁忙(0 <剩余车位<=15%)，
        /// full 满位。
        /// </summary>
        [DataMember(Name = "capacityStatus")]
        public string CapacityStatus { get; set; }

        /// <summary>
        /// 车位数量
        /// </summary>
        [DataMember(Name = "totalSpace")]
        public int TotalSpace { get; set; }

        /// <summary>剩余车位数量</summary>
        [DataMember(Name = "freeSpace")]
        public int FreeSpace { get; set; }

        /// <summary>营业时间</summary>
        [DataMember(Name = "businessHours")]
        public string BusinessHours { get; set; }

        /// <summary>
        /// 城市名，不捎后缀
        /// </summary>
        [DataMember(Name = "cityName")]
        public string CityName { get; set; }

        /// <summary>
        /// 省名，不捎后缀
        /// </summary>
        [DataMember(Name = "provinceName")]
        public string ProvinceName { get; set; }

        /// <summary>
        /// 区名，不捎后缀
        /// </summary>
        [DataMember(Name = "districtName")]
        public string DistrictName { get; set; }

        /// <summary>
        /// 收费描述
        /// </summary>
        [DataMember(Name = "chargingDescription")]
        public string ChargingDescription { get; set; }

        /// <summary>
        /// 停车场数据更新时间，时间格式：yyyy-MM-dd HH:mm:ss
        /// </summary>
        [DataMember(Name = "updateTime")]
        public string UpdateTime { get; set; }
    }
}
