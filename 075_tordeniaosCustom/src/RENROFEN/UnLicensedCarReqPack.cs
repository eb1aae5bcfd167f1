/*
 * Request body of five strings that Newtonsoft.Json writes and reads under snake_case names such
 * as api_key and nonce_str. The Sign value is stored as given, not computed here.
 */
namespace tordenia.os.Custom.RENROFEN
{
    public class UnLicensedCarReqPack
    {
        [Newtonsoft.Json.JsonProperty(PropertyName = "api_key")]
        public string ApiKey { get; set; }
        [Newtonsoft.Json.JsonProperty(PropertyName = "lane_no")]
        public string LaneNo { get; set; }
        [Newtonsoft.Json.JsonProperty(PropertyName = "in_out_type")]
        public string InOutType { get; set; }
        [Newtonsoft.Json.JsonProperty(PropertyName = "nonce_str")]
        public string NonceStr { get; set; }
        [Newtonsoft.Json.JsonProperty(PropertyName = "sign")]
        public string Sign { get; set; }
    }
}
