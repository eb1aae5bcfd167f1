/*
 * Data contract for a bank payment notification, holding the notify_biz_content payload and the
 * sign string that comes with it.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.UmsService.BCM
{
    /// <summary>
    /// 扫码（计算机）支付接收银行通知请求类
    /// </summary>
    [Serializable]
    [DataContract]
    public class BcmMpngPayNotifyRequest
    {
        [DataMember(Name = "notify_biz_content")]
        public NotifyData NotifyBizContent { get; set; }

        [DataMember(Name = "sign")]
        public string Sign { get; set; }
    }
}
