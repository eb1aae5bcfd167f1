using System;
using System.Runtime.Serialization;
using tordenia.os.Util;

namespace tordenia.os.CATone.WxPlatform
{
    /// <summary>
    /// 微信公众平台推送ComponentVerifyTicket，推送授权和取消授权通知消息
    /// </summary>
    [Serializable]
    [DataContract]
    public class WXAuthEventNoticeModel : ResultData
    {
        /// <summary>
        /// 平台方appid
        /// </summary>
        [DataMember]
        public string AppId { get; set; }

        /// <summary>
        /// 时间戳
        /// </summary>
        [DataMember]
        public long CreateTimestamp { get; set; }

        /// <summary>
        /// 数据生成时间yyyyMMddHHmmss
        /// </summary>
        [DataMember]
        public DateTime? AuthCreateTime { get; set; }

        /// <summary>
        /// 授权类型
        /// </summary>
        [DataMember]
        public string InfoType { get; set; }

        /// <summary>
        /// v5   公众号授权成功，第三方平台方的appid
        /// </summary>
        [DataMember]
        public string AuthorizerAppId { get; set; }

        /// <summary>
        /// 授权码，只有在InfoType=authorized时才得到
        /// </summary>
        [DataMember]
        public string AuthorizationCode { get; set; }

        /// <summary>
        /// 2015年4月16日之前的授权，为毫秒级别的时间戳（以1970/1/1 0:00:00为起始的以毫秒为单位的时间戳）
        /// v5授权码过期时间，单位秒。
        /// </summary>
        [DataMember]
        public int AuthorizationCodeExpiredTime { get; set; }

        /// <summary>
        /// 微信服务器推送过来的 ComponentVerifyTicket
        /// </summary>
        [DataMember]
        public string PreAuthCode { get; set; }
    }
}
