/*
 * Holds a vehicle check-in record in a JSON shape where each property maps to a snake_case name,
 * plus local bookkeeping fields that Newtonsoft.Json skips.
 */
using Newtonsoft.Json;

namespace tordenia.os.Custom.RENROFEN
{
    public class CheckInReqPack
    {
        [JsonProperty("partner_id")]
        public string PartnerId { get; set; }
        [JsonProperty("park_id")]
        public string ParkId { get; set; }
        [JsonProperty("car_no")]
        public string CarNo { get; set; }
        [JsonProperty("card_no")]
        public string CardNo { get; set; }
        [JsonProperty("card_type")]
        public string CardType { get; set; }
        [JsonProperty("ref_no")]
        public string RefNo { get; set; }
        [JsonProperty("entry_time")]
        public string EntryTime { get; set; }
        [JsonProperty("car_model")]
        public string CarModel { get; set; }
        [JsonProperty("car_logo")]
        public string CarLogo { get; set; }
        [JsonProperty("car_color")]
        public string CarColor { get; set; }
        [JsonProperty("plate_color")]
        public string PlateColor { get; set; }
        [JsonProperty("entry_pic_path")]
        public string EntryPicPath { get; set; }
        [JsonProperty("nonce_str")]
        public string NonceStr { get; set; }
        /// <summary>
        /// Sign and NonceStr are ordinary serialized members, so whatever values they hold at
        /// serialization time are written as sign and nonce_str.
        /// </summary>
        [JsonProperty("sign")]
        public string Sign { get; set; }

        // Extend.
        [JsonIgnore]
        public int AutoID;       // 记录ID
        /// <summary>
        /// Like AutoID above, Remark and UploadStatus are marked JsonIgnore, so they never appear
        /// in the JSON and only track the record locally.
        /// </summary>
        [JsonIgnore]
        public string Remark;    // 备注

        [JsonIgnore]
        public bool UploadStatus; // 上传状态属性
    }
}
