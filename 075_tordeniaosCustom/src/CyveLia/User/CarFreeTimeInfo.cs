/*
 * Free-parking entitlement for one vehicle, tying the plate to a member's mobile and memberId, the
 * parking lot and plaza, and a specific space floor and number. The validity window is two long
 * values, beginTime and expireTime, so, unlike the string timestamps in BoxEvent, they compare as
 * numbers. ParkingType is an int whose values are not interpreted here. As a DataContract class,
 * only DataMember properties are serialized, under the camelCase names given.
 */
using System.Runtime.Serialization;

namespace tordenia.os.Custom.CyveLia.User
{
    [DataContract]
    public class CarFreeTimeInfo
    {
        /// <summary>
        /// 车牌号
        /// </summary>
        [DataMember(Name = "carLicense")]
        public string CarLicense { get; set; }

        /// <summary>
        /// 手机号
        /// </summary>
        [DataMember(Name = "mobile")]
        public string Mobile { get; set; }

        /// <summary>
        /// 会员ID
        /// </summary>
        [DataMember(Name = "memberId")]
        public string MemberId { get; set; }

        /// <summary>
        /// 停车类型
        /// </summary>
        [DataMember(Name = "parkingType")]
        public int ParkingType { get; set; }

        /// <summary>
        /// 开始时间
        /// </summary>
        [DataMember(Name = "beginTime")]
        public long BeginTime { get; set; }

        /// <summary>
        /// 过期时间
        /// </summary>
        [DataMember(Name = "expireTime")]
        public long ExpireTime { get; set; }

        /// <summary>
        /// 停车场ID
        /// </summary>
        [DataMember(Name = "merchantId")]
        public string MerchantId { get; set; }

        /// <summary>
        /// 广场ID
        /// </summary>
        [DataMember(Name = "plazaId")]
        public string PlazaId { get; set; }

        /// <summary>
        /// 车位楼层
        /// </summary>
        [DataMember(Name = "parkingSpaceFloor")]
        public string ParkingSpaceFloor { get; set; }

        /// <summary>
        /// 车位编号
        /// </summary>
        [DataMember(Name = "parkingSpaceNumber")]
        public string ParkingSpaceNumber { get; set; }
    }
}
