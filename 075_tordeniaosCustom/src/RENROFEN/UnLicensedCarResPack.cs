/*
 * Response body of a scan record for a car without a plate, mapped by Newtonsoft.Json under
 * snake_case keys. It reports the lane, the direction, the plate, the scan method and the scan
 * time, and below these a result code together with an error code and an error description. Each
 * field is a string, and the enumerated values such as direction and scan method are sent as
 * numeric text.
 */
using Newtonsoft.Json;

namespace tordenia.os.Custom.RENROFEN
{
    public class UnLicensedCarResPack
    {
        /// <summary>
        /// 车道编号
        /// </summary>
        [JsonProperty(PropertyName = "lane_no")]
        public string LaneNo
        {
            // Here the plate number is keyed car_id rather than the car_no used in the other
            // packs.
            get;
            set;
        }

        /// <summary>
        /// 出入类型
        /// 1 入
        /// 2 出
        /// </summary>
        [JsonProperty(PropertyName = "in_out_type")]
        public string InOutType
        {
            // The direction is "1" for entry and "2" for exit, and the comparison has to be made
            // as a string.
            get;
            set;
        }

        /// <summary>
        /// 车牌号
        /// </summary>
        [JsonProperty(PropertyName = "car_id")]
        public string CarId
        {
            get;
            set;
        }

        /// <summary>
        /// 扫码方式
        /// 1 停车卡
        /// 2 纸质
        /// 3 缴费机
        /// </summary>
        [JsonProperty(PropertyName = "scan_method")]
        public string ScanMethod
        {
            // The scan methods are "1" parking card, "2" paper and "3" pay terminal.
            get;
            set;
        }

        /// <summary>
        /// 随机字符串
        /// </summary>
        [JsonProperty(PropertyName = "nonce_str")]
        public string NonceStr
        {
            get;
            set;
        }

        /// <summary>
        /// 扫码时间
        /// </summary>
        [JsonProperty(PropertyName = "scan_time")]
        public string ScanTime
        {
            get;
            set;
        }

        /// <summary>
        /// 返回码
        /// SUCCESS为成功
        /// </summary>
        [JsonProperty(PropertyName = "result_code")]
        public string ResultCode
        {
            // Success is indicated only by the exact string SUCCESS; any other value means
            // error_code and error_des should be read.
            get;
            set;
        }

        /// <summary>
        /// 错误码
        /// </summary>
        [JsonProperty(PropertyName = "error_code")]
        public string ErrorCode
        {
            get;
            set;
        }

        /// <summary>
        /// 错误描述
        /// </summary>
        [JsonProperty(PropertyName = "error_des")]
        public string ErrorDes
        {
            get;
            set;
        }

        /// <summary>
        /// 签名
        /// </summary>
        [JsonProperty(PropertyName = "sign")]
        public string Sign
        {
            get;
            set;
        }
    }
}
