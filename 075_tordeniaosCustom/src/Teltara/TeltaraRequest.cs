using System;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Teltara
{
    /// <summary>
    /// Merchant request envelope; the business payload goes in Data as a string, signed through
    /// Sign.
    /// </summary>
    [DataContract]
    public class TeltaraRequest
    {
        [DataMember(Name = "version")]
        public string Version { get; set; }    //V1.0

        [DataMember(Name = "messageType")]
        public string MessageType { get; set; }   //报文类型

        [DataMember(Name = "data")]
        public string Data { get; set; }      //报文数据

        [DataMember(Name = "merchantCode")]
        public string MerchantCode { get; set; }    //商户编码

        [DataMember(Name = "timestamp")]
        public DateTime Timestamp { get; set; }    // 请求时间 格式：yyyy-MM-dd HH:mm:ss

        [DataMember(Name = "sign")]
        public string Sign { get; set; }    //请求签名

        [DataMember(Name = "parkId")]
        public string ParkId { get; set; }     //停车场ID
        /// <summary>
        /// Timestamp takes local time at construction, so build the request right before signing
        /// and sending.
        /// </summary>
        public TeltaraRequest()
        {
            Version = "1.0"; 
            // MerchantCode and ParkId both start from TeltaraConfig.ParkId; callers must
            // overwrite either one when the two differ.
            MerchantCode = TeltaraConfig.ParkId;
            Timestamp = DateTime.Now;
            ParkId = TeltaraConfig.ParkId; 
        }
    }
}
