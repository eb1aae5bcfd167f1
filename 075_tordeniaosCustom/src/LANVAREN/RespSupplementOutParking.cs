/*
 * Holds the two extra fields of a supplementary exit-parking response, the parking duration and
 * the amount the order must pay, both kept as strings, on top of whatever RespBase carries. For
 * DataContract serialization only the public properties are marked, not the backing fields.
 */
using tordenia.os.Common;
using tordenia.os.Util;
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.LANVAREN
{
    [DataContract]
    public class RespSupplementOutParking : RespBase
    {
        /// <summary>
        /// 停车时长，从入场到出场用的时间
        /// </summary>
        private String parkingDuration;
        /// <summary>
        /// 该订单需要支付的费用
        /// </summary>
        private String payment;
        /// <summary>
        /// 停车时长，从入场到出场用的时间(新增字段)
        /// </summary>
        [DataMember]
        public String ParkingDuration { get => parkingDuration; set => parkingDuration = value; }
        /// <summary>
        /// 该订单需要支付的费用(新增字段)
        /// </summary>
        [DataMember]
        public String Payment { get => payment; set => payment = value; }
    }
}
