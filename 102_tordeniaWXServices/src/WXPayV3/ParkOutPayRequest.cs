/*
 * Describes the request body for a parking exit payment: the main order fields, an Amount and an
 * optional ParkingInfo block. The property names match the snake_case wire keys directly.
 * IsRequired marks the members whose absence makes DataContractSerializer reject the data when
 * reading it.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.WXServices.WXPayV3
{
    [Serializable]
    [DataContract]
    public class ParkOutPayRequest
    {
        [DataMember(IsRequired =true)]
        public string appid { get; set; }

        [DataMember(IsRequired = true)]
        public string description { get; set; }

        [DataMember(IsRequired = false)]
        public string attach { get; set; }

        [DataMember(IsRequired = true)]
        public string out_trade_no { get; set; }

        [DataMember(IsRequired = true)]
        public string trade_scene { get; set; }

        [DataMember(IsRequired = false)]
        public string goods_tag { get; set; }

        [DataMember(IsRequired = true)]
        public string notify_url { get; set; }

        [DataMember(IsRequired = false)]
        public string profit_sharing { get; set; }

        [DataMember(IsRequired = true)]
        public Amount amount {get;set;}

        [DataMember(IsRequired = false)]
        public ParkingInfo parking_info { get; set; }
    }
    public class Amount
    {
        /// <summary>
        /// total is an integer, so the amount carries no fractional part. currency is optional and
        /// stays null when unset.
        /// </summary>
        [DataMember(IsRequired =true)]
        public int total { get; set; }

        [DataMember(IsRequired =false)]
        public string currency { get; set; }
    }
    /// <summary>
    /// ParkingInfo is also the type of ParkOutPayResponse.parking_info, so changing it changes both
    /// the request contract and the response contract.
    /// </summary>
    public class ParkingInfo
    {
        [DataMember(IsRequired =true)]
        public string parking_id { get; set; }

        [DataMember(IsRequired =true)]
        public string plate_number { get; set; }

        [DataMember(IsRequired = true)]
        public string plate_color { get; set; }

        /// <summary>
        /// The times are plain strings, so any format the payment service expects must be applied
        /// before assignment.
        /// </summary>
        [DataMember(IsRequired = true)]
        public string start_time { get; set; }

        [DataMember(IsRequired = true)]
        public string end_time { get; set; }

        [DataMember(IsRequired = true)]
        public string parking_name { get; set; }

        [DataMember(IsRequired = true)]
        public int charging_duration { get; set; }

        [DataMember(IsRequired = true)]
        public string device_id { get; set; }
    }
}
