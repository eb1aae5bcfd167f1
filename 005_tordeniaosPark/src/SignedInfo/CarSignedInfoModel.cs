/*
 * Describes one signed-up vehicle's plate and its per-vehicle handling flags as a data contract.
 * The five members PlateNo, PlateColor, NoSense, MoneyLimit and DeparturePay are DataMembers.
 * CreateTime has no DataMember attribute, so the serializer leaves it out entirely and a
 * deserialized instance keeps DateTime's default. The flags are ints, so no range is enforced
 * here.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Park.SignedInfo
{
    [System.Runtime.Serialization.DataContract]
    public class CarSignedInfoModel
    {
        /// <summary>
        /// 车牌号
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string PlateNo { get; set; }

        /// <summary>
        /// 车牌颜色
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public int PlateColor { get; set; }

        /// <summary>
        /// 是否忽略，是否取消，是否无牌车
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public int NoSense { get; set; }

        /// <summary>
        /// 是否进行消费金额判定验证
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public int MoneyLimit { get; set; }

        /// <summary>
        /// 是否允许出场挂账
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public int DeparturePay { get; set; }

        /// <summary>
        /// 信息录入时间
        /// </summary>
        public DateTime CreateTime { get; set; }
    }
}
