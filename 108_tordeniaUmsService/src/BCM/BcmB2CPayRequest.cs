/*
 * Builds a scan-code pay request whose constructor fills the header and the fixed body values. It
 * leaves the order-specific fields, such as PayMerTranNo, Amount, TranContent, MerMemo,
 * TranOptions and NotifyUrL, for the caller to set before serializing under a Document root.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using tordenia.Util;

namespace tordenia.UmsService.BCM
{
    [XmlRoot("Document")]
    [DataContract(Name = "BcmB2CPayRequest")]
    public class BcmB2CPayRequest
    {
        /// <summary>
        /// 头
        /// </summary>
        [XmlElement("Head")]
        [DataMember(Name = "Head")]
        public BcmRequestPayHead Head { get; set; }

        /// <summary>
        /// 体
        /// </summary>
        [XmlElement("Body")]
        [DataMember(Name = "Body")]
        public BcmRequestPayBody Body { get; set; }

        /// <summary>
        /// 构造
        /// </summary>
        public BcmB2CPayRequest()
        {
            // ReqTime and MerPtcId are read once at construction, so a request built early and
            // sent later carries its build time.
            var head = new BcmRequestPayHead
            {
                ReqTime = DateUtil.ToLongText(DateTime.Now), //交易请求时间，个人端交易头时间使用GMT时间格式
                TranCode = "MAPIPY5113",
                Version = "1.1.20181206",
                MerPtcId = BcmBankConfig.MerPtcId //商户与分行签署协议自动生成，非空
            };
            Head = head;

            // ValidPeriod is local time plus five minutes at construction, so a request built at
            // 10:00:00 gets a value ending in 100500. The QR expiry therefore counts from
            // construction, not from sending.
            var body = new BcmRequestPayBody
            {
                Location = "ONLINE",
                TranScene = "B2C-API-SCANCODE",
                Currency = "CNY",//订单币种，不支持多币种常量:CNY
                ValidPeriod = DateTime.Now.AddMinutes(5).ToString("yyyyMMddHHmmss"),//二维码存活完整日期和时间，格式：yyyyMMddHHmmss 或交易完成后自动过期。
                RequireFields = new List<B2CRequireFieldsData>()
               {
                    new B2CRequireFieldsData() 
                    {
                        // One list entry holding two names serializes as a single RequireFields
                        // element with two RequireField children.
                        RequireField = 
                        new string[] 
                        {
                            "PayMerTranNo",
                            "ValidPeriod",
                        }
                    }
               }
            };
            Body = body;
        }
    }
}
