/*
 * Data contract returned for an amount query at an exit channel, carrying the plate, the amount
 * due and an image address alongside the fields from MQResponseBase. All its members are required
 * and written even when they hold defaults.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.PELDEDEX
{
    /// <summary>
    /// 金额请求返回参数
    /// </summary>
    [Serializable]
    [DataContract]
    public class MQResponsePaidResult : MQResponseBase
    {
        /// <summary>
        /// Every string starts empty and the amount starts at zero, so a response serialized before
        /// these are set still carries a non-null value for each required member.
        /// </summary>
        public MQResponsePaidResult()
        {
            this.car_park_id = "";
            this.amount_total = 0;
            this.license_plate_number = "";
            this.channel_id = "";
            this.request_id = "";
            this.image_url = "";
        }

        /// <summary>
        /// 当前出口的通道编号
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public string channel_id { get; set; }

        /// <summary>
        /// 订单关联的车牌号码
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public string license_plate_number { get; set; }

        /// <summary>
        /// 应收金额,单位是分，即0.01元
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public int amount_total { get; set; }

        /// <summary>
        /// 出入场凭证图片的访问地址
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public string image_url { get; set; }
    }
}
