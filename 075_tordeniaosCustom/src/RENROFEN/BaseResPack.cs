/*
 * Maps the JSON replies of the RENROFEN calls onto classes. A shared base holds the result and
 * error fields, and two subclasses add the query and payment fields. Newtonsoft JsonProperty
 * attributes bind each property to its snake_case key.
 */
using Newtonsoft.Json;

namespace tordenia.os.Custom.RENROFEN
{
    /// <summary>
    /// 响应基类
    /// </summary>
    public class BaseResPack
    {
        /// <summary>
        /// Result and error fields are kept as raw strings; no parsing or success check happens
        /// here.
        /// </summary>
        [JsonProperty(PropertyName = "result_code")]
        public string ResultCode { get; set; }

        [JsonProperty(PropertyName = "err_code")]
        public string ErrCode { get; set; }

        [JsonProperty(PropertyName = "err_code_des")]
        public string ErrCodeDes { get; set; }
    }

    /// <summary>
    /// 车辆停车入场数据查询接口的响应
    /// </summary>
    public class QueryCarParkInfoResPack : BaseResPack
    {
        [JsonProperty(PropertyName = "entry_time")]
        public string EntryTime { get; set; }
        [JsonProperty(PropertyName = "car_no")]
        public string CarNo { get; set; }
    }

    /// <summary>
    /// 车辆订单缴费接口的相应
    /// </summary>
    public class OrderPayResPack : BaseResPack
    {
        [JsonProperty(PropertyName = "pay_status")]
        public string PayStatus { get; set; }
        [JsonProperty(PropertyName = "pay_time")]
        public string PayTime { get; set; }
        [JsonProperty(PropertyName = "pay_type")]
        public string PayType { get; set; }
    }
}
