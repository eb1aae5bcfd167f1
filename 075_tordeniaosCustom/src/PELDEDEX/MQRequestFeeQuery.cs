/*
 * Data contract for an MQ fee query that extends MQRequestBase with a parking type, a plate
 * number, a channel and a user id. The constructor sets car_park_id and request_id to empty
 * strings and parking_type to 0. Those first two members come from the base type, because this
 * class does not declare them.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace tordenia.os.Custom.PELDEDEX
{
    [Serializable, DataContract]
    public class MQRequestFeeQuery : MQRequestBase
    {
        public MQRequestFeeQuery()
        {
            this.car_park_id = "";
            // 0 selects the general MQ kind from the list below. The three optional strings are
            // left null and are still written, because EmitDefaultValue is true.
            this.parking_type = 0;
            this.request_id = "";
        }
        /// <summary>
        /// 0:表示通用MQ 1:表示快速通道历史停车消息
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public Int32 parking_type { get; set; }

        /// <summary>
        /// 车牌号
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = true)]
        public String license_plate_number { get; set; }

        /// <summary>
        /// 渠道ID 微信端 "WECHAT" 支付宝端"HZ_ALI"
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = true)]
        public String channel_id { get; set; }

        /// <summary>
        /// 用户OPEN_ID 微信是openid 支付宝是userid
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = true)]
        public String user_open_id { get; set; }
    }
}
