/*
 * Reply written back for a payment notification. Each JsonProperty fixes the camelCase key in the
 * JSON whatever the C# property is named.
 */
using System;
using Newtonsoft.Json;

namespace tordenia.UmsService.CmbMchorders
{
    /// <summary>
    /// 招行聚合支付通知的应答 (written back as JSON)
    /// </summary>
    [Serializable]
    public class CmbMchordersNotifyResponse
    {
        [JsonProperty("returnCode")]
        public string ReturnCode { get; set; }

        [JsonProperty("respCode")]
        public string RespCode { get; set; }

        [JsonProperty("sign")]
        public string Sign { get; set; }
    }
}
