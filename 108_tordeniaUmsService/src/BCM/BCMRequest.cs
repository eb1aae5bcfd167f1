/*
 * Defines the snake_case data contract for the body of a mini-program payment request, plus its
 * nested required-field and terminal-info types. The constructor sets defaults for scene,
 * location, currency and ip, and the caller fills the merchant, time, amount, URL and description
 * values. RequireFields and TermInfo are not created by the constructor and stay null unless
 * assigned.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace tordenia.UmsService.BCM
{
    [Serializable]
    [DataContract]
    public class MpngReqBodyData
    {
        /// <summary>
        /// 交易场景,都传B2C-API-DISPLAYCODE
        /// </summary>
        [DataMember(Name = "tran_scene")]
        public string TranScene { get; set; }
        /// <summary>
        /// Carried as given; the constructor sets no default for it, unlike the BCM query head,
        /// which reads it from BcmBankConfig.
        /// </summary>
        [DataMember(Name = "mer_ptc_id")]
        public string MerPtcId { get; set; }
        /// <summary>
        /// 商户交易时间 HH24MMSS,小程序生成
        /// </summary>
        [DataMember(Name = "mer_trade_time")]
        public string MerTradeTime { get; set; }
        /// <summary>
        /// 交易结果后台通知地址(回调地址)
        /// </summary>
        [DataMember(Name = "notify_url")]
        public string NotifyUrl { get; set; }
        /// <summary>
        /// 商户交易日期 YYYYMMDD,小程序生成
        /// </summary>
        [DataMember(Name = "mer_trade_date")]
        public string MerTradeDate { get; set; }
        /// <summary>
        /// Merchant-side transaction number for the payment, left for the caller to supply.
        /// </summary>
        [DataMember(Name = "pay_mer_tran_no")]
        public string PayMerTranNo { get; set; }
        /// <summary>
        /// 调用小程序传回来的跳转页面,后续会转换成半开微信页面
        /// </summary>
        [DataMember(Name = "jump_url")]
        public string JumpUrl { get; set; }
        /// <summary>
        /// 交易金额
        /// </summary>
        [DataMember(Name = "total_amount")]
        public string TotalAmount { get; set; }
        /// <summary>
        /// 商户备注,这个UMS会透传给账单
        /// </summary>
        [DataMember(Name = "mer_memo")]
        public string MerMemo { get; set; }
        /// <summary>
        /// 微信OpenId字段
        /// </summary>
        [DataMember(Name = "require_fields")]
        public List<RequireFieldsData> RequireFields { get; set; }
        /// <summary>
        /// 交易场所,ONLINE
        /// </summary>
        [DataMember(Name = "location")]
        public string Location { get; set; }
        /// <summary>
        /// 交易币种,CNY
        /// </summary>
        [DataMember(Name = "currency")]
        public string Currency { get; set; }
        /// <summary>
        /// 交易描述,跟微信交易描述一致
        /// </summary>
        [DataMember(Name = "tran_content")]
        public string TranContent { get; set; }
        /// <summary>
        /// 终端信息
        /// </summary>
        [DataMember(Name = "term_info")]
        public TermInfoData TermInfo { get; set; }
        /// <summary>
        /// Client IP reported with the transaction; unless reassigned it keeps the fixed literal
        /// set in the constructor.
        /// </summary>
        [DataMember(Name = "ip")]
        public string Ip { get; set; }

        /// <summary>
        /// Only these four defaults are set; every other property starts out null.
        /// </summary>
        public MpngReqBodyData()
        {
            TranScene = "B2C-API-DISPLAYCODE";
            Location = "ONLINE";
            Currency = "CNY";
            Ip = "203.0.113.10";
        }
    }
    /// <summary>
    /// One entry of require_fields; each object names one field and an optional version string.
    /// </summary>
    [Serializable]
    [DataContract]
    public class RequireFieldsData
    {
        [DataMember(Name = "require_field")]
        public string RequireField { get; set; }
        [DataMember(Name = "version")]
        public string Version { get; set; }
    }
    /// <summary>
    /// Terminal details nested under term_info in the payment body.
    /// </summary>
    [Serializable]
    [DataContract]
    public class TermInfoData
    {
        /// <summary>
        /// 01实时 不填写则按批量处理
        /// </summary>
        [DataMember(Name = "device_type")]
        public string DeviceType { get; set; }
        /// <summary>
        /// Each new TermInfoData starts in real-time mode, so a caller who wants batch handling has
        /// to clear DeviceType.
        /// </summary>
        public TermInfoData()
        {
            DeviceType = "01";
        }
    }
}
