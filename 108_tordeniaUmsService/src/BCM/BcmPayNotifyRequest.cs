using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace tordenia.UmsService.BCM
{
    /// <summary>
    /// 交通银行支付通知 (verified body): the notice data under NotifyBizContent, read by the callback page as Body
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlRoot("notify")]
    public class BcmPayNotifyRequest : BcmMpngPayNotifyRequest
    {
        [XmlIgnore]
        public NotifyData Body
        {
            get { return NotifyBizContent; }
        }
    }

    /// <summary>
    /// 扫码支付请求头 (the callers set no fields)
    /// </summary>
    [Serializable]
    [DataContract]
    public class MpngReqHeadData
    {
    }
}

namespace tordenia.UmsService.BCM
{
    /// <summary>
    /// 扫码支付请求: req_head and req_body, as BcmMpngPayQueryRequest
    /// </summary>
    [DataContract]
    [Serializable]
    public class BcmMpngPayRequest
    {
        [DataMember(Name = "req_head")]
        public MpngReqHeadData ReqHead { get; set; }

        [DataMember(Name = "req_body")]
        public MpngReqBodyData ReqBody { get; set; }
    }
}
