/*
 * Data contract for a parking request that lets a vehicle with no plate enter through a given
 * channel. Every member is required and written even at its default, and the shared request fields
 * come from MQRequestBase.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.PELDEDEX
{
    /// <summary>
    /// 无牌车入场通行请求信息
    /// </summary>
    [Serializable]
    [DataContract]
    public class MQRequestNoPlateEnter : MQRequestBase
    {
        public MQRequestNoPlateEnter()
        {
            // Sets the inherited identifiers to empty strings so they start non-null. The other
            // members keep their defaults: null strings and a parking_type of 0.
            this.request_id = "";
            this.car_park_id = "";
        }

        /// <summary>
        /// 停车场类型
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public int parking_type { get; set; }

        /// <summary>
        /// 无牌车请求用户id
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public string user_open_id { get; set; }

        /// <summary>
        /// 入场请求通道
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public string channel_id { get; set; }
    }
}
