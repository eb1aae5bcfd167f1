using Newtonsoft.Json.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace tordenia.os.Custom.ZENVELIO
{
    /// <summary>
    /// 停车场信息
    /// </summary>
    [DataContract]
    public class ParkingModel
    {
        /// <summary>
        /// 停车场名称
        /// </summary>
        [DataMember(Name = "park_name")]
        public string ParkName;

        /// <summary>
        /// 停车场编号
        /// </summary>
        [DataMember(Name = "park_code")]
        public string ParkCode { get; set; }

        /// <summary>
        /// 停车场出入口信息
        /// </summary>
        [DataMember(Name = "parkinginfo")]
        public System.Collections.Generic.List<ParkingInfo> ListParkingInfo;
    }

    /// <summary>
    /// 出入口信息
    /// </summary>
    [DataContract]
    public class ParkingInfo
    {
        /// <summary>
        /// 进出口名称
        /// </summary>
        [DataMember(Name = "gate_name")]
        public string GateName;

        /// <summary>
        /// 车辆进场时间
        /// </summary>
        [DataMember(Name = "arrival_time")]
        public string ArrivalTime;

        /// <summary>
        /// 车辆出场时间
        /// </summary>
        [DataMember(Name = "departure_time")]
        public string DepartureTime;

        /// <summary>
        /// 车牌号
        /// </summary>
        [DataMember(Name = "plate_num")]
        public string PlateNum;

        /// <summary>
        /// 车辆类型（值未知）
        /// </summary>
        [DataMember(Name = "car_type")]
        public string CarType;

        /// <summary>
        /// 证件卡号
        /// </summary>
        [DataMember(Name = "card_id")]
        public string CardId;

        /// <summary>
        /// 证件卡类型
        /// </summary>
        [DataMember(Name = "card_type")]
        public string CardType;

        /// <summary>
        /// 剩余车位
        /// </summary>
        [DataMember(Name = "spare_berth")]
        public string SpareBerth;

        /// <summary>
        /// 停车场已用车位
        /// </summary>
        [DataMember(Name = "parking_num")]
        public string ParkingNum;

        /// <summary>
        /// 车位编码
        /// </summary>
        [DataMember(Name = "berth_code")]
        public string BerthCode;

        /// <summary>
        /// 车位动作（0：空闲；1：占用）
        /// </summary>
        [DataMember(Name = "change")]
        public string Change;

        /// <summary>
        /// 车位状态（0：空闲；1：占用）
        /// </summary>
        [DataMember(Name = "berth_status")]
        public string BerthStatus;
    }
}
