/*
 * Request base whose constructor stamps every new instance with the current timestamp and an MD5
 * signature built from the configured app key and that timestamp.
 */
using tordenia.os.Util;
using System.Runtime.Serialization;
using System;

namespace tordenia.os.Custom.Jy
{
    /// <summary>
    /// 请求基类
    /// </summary>
    [DataContract]
    public class JyRequest:ClientSyncCommunicatorRequest
    {
        /// <summary>
        /// 应用ID
        /// </summary>
        [DataMember(Name = "appId")]
        public string AppId { get; set; }
        /// <summary>
        /// 停车场ID
        /// </summary>
        [DataMember(Name = "parkingLotId")]
        public string ParkingLotId { get; set; }
        /// <summary>
        /// 当前时间戳
        /// </summary>
        [DataMember(Name = "timestamp")]
        public long Timestamp { get; set; }

        /// <summary>
        /// 签名加密
        /// </summary>
        [DataMember(Name = "sign")]
        public string Sign { get; set; }

        public JyRequest()
        {
            Timestamp = DateUtil.CreateLocalTimestampMs(DateTime.Now);
            // The signed text is "appkey={key}&timestamp={ts}", e.g. key K and Timestamp 123 give
            // "appkey=K&timestamp=123". It is computed once, so a later change to Timestamp leaves
            // Sign stale.
            Sign = SecurityUtil.MD5Encrypt32(string.Format("appkey={0}&timestamp={1}", JyConfig.AppKey, Timestamp));
        }
    }
}
