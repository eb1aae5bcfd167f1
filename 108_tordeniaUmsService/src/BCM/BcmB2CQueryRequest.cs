/*
 * Builds a payment-result query. The constructor fills a header like the pay request's, but with
 * transaction code MAPIPY5115, and a body with page 1 and count 10, leaving PayMerTranNo null for
 * the caller to set. Start and end times are empty strings rather than null, so XmlSerializer
 * writes them as empty elements instead of omitting them.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using tordenia.Util;
namespace tordenia.UmsService.BCM
{
    /// <summary>
    /// 网购结果查询请求
    /// </summary>
    [XmlRoot("Document")]
    [DataContract(Name = "BcmB2CQueryRequest")]
    public class BcmB2CQueryRequest
    {
        /// <summary>
        /// 报文头
        /// </summary>
        [XmlElement("Head")]
        [DataMember(Name = "Head")]
        public BcmRequestPayHead Head { get; set; }

        /// <summary>
        /// 报文体
        /// </summary>
        [XmlElement("Body")]
        [DataMember(Name = "Body")]
        public BcmB2CQueryBody Body { get; set; }

        /// <summary>
        /// 构造
        /// </summary>
        public BcmB2CQueryRequest()
        {
            // ReqTime is taken here, so the header records build time, not send time.
            var head = new BcmRequestPayHead
            {
                ReqTime = DateUtil.ToLongText(DateTime.Now), //交易请求时间，个人端交易头时间使用GMT时间格式
                TranCode = "MAPIPY5115",
                Version = "1.1.20181206",
                MerPtcId = BcmBankConfig.MerPtcId
            };
            Head = head;

            //根据报文格式，构造报文体
            var body = new BcmB2CQueryBody
            {
                StartDateTime = string.Empty,
                EndDateTime = string.Empty,
                Page = 1,
                Count = 10
            };
            Body = body;
        }
    }
}
