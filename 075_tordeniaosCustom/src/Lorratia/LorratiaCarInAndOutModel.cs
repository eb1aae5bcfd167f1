using System.Runtime.Serialization;

namespace tordenia.os.Custom.Lorratia
{
    /// <summary>
    /// 出入场记录JSON 实体
    /// </summary>
    [DataContract]
    public class LorratiaCarInAndOutModel
    {
        /// <summary>
        /// 停车场编码
        /// </summary>
        [DataMember(Name = "park_code")]
        public string ParkCode { get; set; }

        /// <summary>
        /// 交易ID
        /// </summary>
        [DataMember(Name = "client_record_id")]
        public string ClientRecordId { get; set; }

        /// <summary>
        /// 车牌号码
        /// </summary>
        [DataMember(Name = "car_licence")]
        public string CarLicence { get; set; }

        /// <summary>
        /// 车牌号码类型（1=省份，2=特殊车牌）
        /// </summary>
        [DataMember(Name = "car_licence_type")]
        public int CarLicenceType { get; set; }

        /// <summary>
        /// 出入场车道号
        /// </summary>
        [DataMember(Name = "lane_number")]
        public string LaneNumber { get; set; }

        /// <summary>
        /// 用户类型（0=临时，1=固定）
        /// </summary>
        [DataMember(Name = "car_type")]
        public int CarType { get; set; }

        /// <summary>
        /// 入场时间（格式：yyyy-MM-dd HH:mm:ss，24小时制）
        /// </summary>
        [DataMember(Name = "entry_client_time")]
        public string EntryClientTime { get; set; }

        /// <summary>
        /// 入场图片URL
        /// </summary>
        [DataMember(Name = "entry_picture")]
        public string EntryPicture { get; set; }

        /// <summary>
        /// 离线支付ID
        /// </summary>
        [DataMember(Name = "fee_pay_offline")]
        public string FeePayOffline { get; set; }

        /// <summary>
        /// 剩余车位数
        /// </summary>
        [DataMember(Name = "parking_space_left")]
        public int ParkingSpaceLeft { get; set; }

        /// <summary>
        /// 进出方向（0=入，1=出）
        /// </summary>
        [DataMember(Name = "iotype")]
        public string IoType { get; set; }

        /// <summary>
        /// 是否需要返回剩余车位信息（0=不需要，1=需要）
        /// </summary>
        [DataMember(Name = "needreturnnsinfo")]
        public string NeedReturnnsInfo { get; set; }
    }

}
