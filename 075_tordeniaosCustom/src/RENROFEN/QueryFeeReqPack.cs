/*
 * Carries a fee query request, serialized by Newtonsoft.Json under the snake_case names in the
 * JsonProperty attributes, such as car_no and nonce_str. Every field is a plain string with no
 * default, so any field left unset is null.
 */
using tordenia.os.Util;
using Newtonsoft.Json;
using RestSharp;

namespace tordenia.os.Custom.RENROFEN
{
    public class QueryFeeReqPack 
    {

        [JsonProperty(PropertyName = "partner_id")]
        public string PartnerId { get; set; }
        [JsonProperty(PropertyName = "park_id")]
        public string ParkId { get; set; }
        [JsonProperty(PropertyName = "car_no")]
        public string CarNo { get; set; }
        [JsonProperty(PropertyName = "ref_no")]
        public string RefNo { get; set; }
        [JsonProperty(PropertyName = "order_no")]
        public string OrderNo { get; set; }
        [JsonProperty(PropertyName = "notify_url")]
        public string NotifyUrl { get; set; }
        [JsonProperty(PropertyName = "nonce_str")]
        public string NonceStr { get; set; }
        [JsonProperty(PropertyName = "sign")]
        public string Sign { get; set; }

    }

}
