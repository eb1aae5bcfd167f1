/*
 * Request body for the exit-gate notice, serialized with Newtonsoft.Json under snake_case keys
 * taken from the JsonProperty attributes. The three public fields AutoID, Remark and UploadStatus
 * are marked JsonIgnore, so they can hold local record keeping without ever reaching the JSON.
 * Every sent value is a string, so codes, fees and times are written with quotes and in whatever
 * format the caller supplies. Nothing in the class fills in or checks any value, including
 * nonce_str and sign.
 */
using Newtonsoft.Json;

namespace tordenia.os.Custom.RENROFEN
{
    /// <summary>
    /// 出闸通知请求
    /// </summary>
    public class CheckOutReqPack
    {
        /// <summary>
        /// 自动编号
        /// </summary>
        [JsonIgnore]
        public int AutoID;

        /// <summary>
        /// 状态
        /// </summary>
        [JsonIgnore]
        public string Remark;

        /// <summary>
        /// 是否上传成功
        /// </summary>
        [JsonIgnore]
        public bool UploadStatus;

        /// <summary>
        /// 合作商id(对方提供)
        /// </summary>
        [JsonProperty(PropertyName = "partner_id")]
        public string PartnerId
        {
            get;
            set;
        }

        /// <summary>
        /// 车场id
        /// </summary>
        [JsonProperty(PropertyName = "park_id")]
        public string ParkId
        {
            get;
            set;
        }

        /// <summary>
        /// 车牌号
        /// </summary>
        [JsonProperty(PropertyName = "car_no")]
        public string CarNo
        {
            get;
            set;
        }

        /// <summary>
        /// 月卡卡号（类型为月卡时发送）
        /// </summary>
        [JsonProperty(PropertyName = "card_no")]
        public string CardNo
        {
            // By its doc comment, card_no is only meant for month cards, but nothing here enforces
            // that, and a null value is still written as null unless the serializer settings leave
            // nulls out.
            get;
            set;
        }

        /// <summary>
        /// 1-正常通行卡
        /// 7-临时车卡     
        /// 21-临时免费卡 
        /// </summary>

        [JsonProperty(PropertyName = "card_type")]
        public string CardType
        {
            // The card type codes are strings, so 1, 7 and 21 are sent as "1", "7" and "21", and
            // any comparison has to be made against strings.
            get;
            set;
        }

        /// <summary>
        /// 订单号
        /// </summary>
        [JsonProperty(PropertyName = "ref_no")]
        public string RefNo
        {
            get;
            set;
        }

        /// <summary>
        /// 缴费方式
        /// </summary>
        [JsonProperty(PropertyName = "pay_type")]
        public string PayType
        {
            get;
            set;
        }

        /// <summary>
        /// 缴费时间
        /// </summary>
        [JsonProperty(PropertyName = "pay_time")]
        public string PayTime
        {
            get;
            set;
        }

        /// <summary>
        /// 停车费
        /// </summary>
        [JsonProperty(PropertyName = "service_fee")]
        public string ServiceFee
        {
            // Fees are plain text and are not parsed, so the caller's formatting, such as the
            // number of decimals, goes into the JSON unchanged.
            get;
            set;
        }

        /// <summary>
        /// 总费用
        /// </summary>
        [JsonProperty(PropertyName = "total_fee")]
        public string TotalTee
        {
            // In C# the property is called TotalTee, while the JSON key is total_fee, and code
            // that sets the total has to use the C# name.
            get;
            set;
        }

        /// <summary>
        /// 出闸时间
        /// </summary>
        [JsonProperty(PropertyName = "exit_time")]
        public string ExitTime
        {
            // The exit time is a free-form string, and its format is whatever the caller chooses.
            get;
            set;
        }

        /// <summary>
        /// 图片路径
        /// </summary>
        [JsonProperty(PropertyName = "exit_pic_path")]
        public string ExitPicPath
        {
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
        /// 签名
        /// </summary>
        [JsonProperty(PropertyName = "sign")]
        public string Sign
        {
            // The signature is set by the caller like any other property; nothing in this class
            // computes it.
            get;
            set;
        }
    }
}
