/*
 * Payment-result request message that adds lane, plate, toll and coupon fields to MQRequestBase.
 * The constructor gives the string and cost fields starting values so required members always have
 * something to serialize.
 */
using System;

using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace tordenia.os.Custom.PELDEDEX
{
    [DataContract]
    [Serializable]
    public class MQRequestPaidResult :MQRequestBase
    {
        public MQRequestPaidResult()
        {
            // car_park_id and request_id are inherited from MQRequestBase and reset here.
            this.car_park_id = "";
            this.request_id = "";
            this.toll_cost = 0;
            this.license_plate_number = "";
            this.channel_id = "";
            this.pay_time = "1971-01-01 00:00:01";
            this.sign = "";
        }

        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public string channel_id { get; set; } //String Y 出口通道ID

        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string license_plate_number { get; set; } //String N 车牌号，“黑色”车牌号携带‘·’，如：苏Axx

        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public int toll_cost { get; set; } //Number Y 入出场产生的费用

        /// <summary>
        /// receive_cost is not set by the constructor and so starts at 0.
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public int receive_cost { get; set; }

        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public string pay_time { get; set; } //String Y 缴费时间

        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public string sign { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string billId { get; set; }

        /// <summary>
        /// The coupon members are optional but keep EmitDefaultValue true, so they are written even
        /// when null or 0, unlike billId, which is omitted when null.
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = true)]
        public string coupons_id { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = true)]
        public int coupons_money { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = true)]
        public int coupons_deducte_money { get; set; }

        
    }
}
