using System;
using System.Runtime.Serialization;

namespace tordenia.UmsService.Cmb
{
    /// <summary>
    ///业务关闭退款返回
    /// </summary>
    [Serializable]
    [DataContract]
    public class CmbPayReFundResponseData
    {
        /// <summary>
        /// 初始订单号
        /// </summary>
        [DataMember(Name = "ord_no")]
        public string OrdNo {
            get;
            set;
        }

        /// <summary>
        /// 门店ID
        /// </summary>
        [DataMember(Name = "ord_shop_id")]
        public string OrdShopId {
            get;
            set;
        }

        /// <summary>
        /// 商户ID
        /// </summary>
        [DataMember(Name = "ord_mct_id")]
        public string OrdMctId {
            get;
            set;
        }

        /// <summary>
        /// 交易金额 2位精确度，返回格式如": amount":"33.23"
        /// </summary>
        [DataMember(Name = "trade_amount")]
        public string TradeAmount {
            // A string with two decimals, such as "33.23", unlike the fen integers used by other
            // providers.
            get;
            set;
        }

        /// <summary>
        /// 优惠金额,如果没有返回0.00
        /// </summary>
        [DataMember(Name = "trade_discout_amount")]
        public string TradeDiscoutAmount {
            // Returns "0.00" rather than being absent when there is no discount.
            get;
            set;
        }

        /// <summary>
        /// 境内本币为CNY
        /// </summary>
        [DataMember(Name = "ord_currency")]
        public string OrdCurrency {
            get;
            set;
        }

        /// <summary>
        ///货币符号境内本币为￥
        /// </summary>
        [DataMember(Name = "currency_sign")]
        public string CurrencySign {
            get;
            set;
        }

        /// <summary>
        /// 交易时间（格式为yyyyMMddHHmmss）
        /// </summary>
        [DataMember(Name = "trade_time")]
        public string TradeTime {
            get;
            set;
        }

        /// <summary>
        /// 原始订单号
        /// </summary>
        [DataMember(Name = "original_ord_no")]
        public string OriginalOrdNo {
            get;
            set;
        }

        /// <summary>
        /// 状态：1为已完成
        /// </summary>
        [DataMember(Name = "status")]
        public string Status {
            // "1" means completed; the value is compared as a string.
            get;
            set;
        }

        /// <summary>
        /// 返回支付方式代码，详见支付代码说明
        /// </summary>
        [DataMember(Name = "pmt_tag")]
        public string PmtTag {
            get;
            set;
        }
    }

    /// <summary>
    /// 金额
    /// </summary>
    public class CmbPaylistResponseData
    {
        /// <summary>
        /// 返回支付方式的名称
        /// </summary>
        public string pmt_name { get; set; }

        /// <summary>
        /// 返回支付方式的内部名称
        /// </summary>
        public string pmt_internal_name { get; set; }

        /// <summary>
        /// 非打折支付方式：（1）；打折支付方式（2）
        /// </summary>
        public string pmt_type { get; set; }

        /// <summary>
        /// 返回支付方式的图标
        /// </summary>
        public string pmt_icon { get; set; }

        /// <summary>
        /// 返回支付方式小票图标
        /// </summary>
        public string pmt_ticket_icon { get; set; }

        /// <summary>
        /// 返回支付方式代码，详见支付代码说明
        /// </summary>
        public string pmt_tag { get; set; }

        /// <summary>
        /// 返回支付方式支持的货币
        /// </summary>
        public string pmt_currency { get; set; }

        /// <summary>
        /// 返回支付方式是否可拆分退款:Y可拆分，N不可拆分
        /// </summary>
        public string pmt_split_refund { get; set; }

        /// <summary>
        /// 小票名称
        /// </summary>
        public string ticket_name { get; set; }
    }

    /// <summary>
    /// 推送结果给商户内部接口
    /// </summary>
    [DataContract]
    public class CmbPayNotifyRequest
    {
        /// <summary>
        /// (加签) 初始订单号
        /// </summary>
        [DataMember(Name = "ord_no")]
        public string OrdNo
        {
            get;
            set;
        }

        /// <summary>
        /// (加签) 时间戳
        /// </summary>
        [DataMember(Name = "timestamp")]
        public string TimeStamp
        {
            // Part of the signed set together with RandStr, so both must be used exactly as they
            // were received.
            get;
            set;
        }

        /// <summary>
        /// (加签) 随机字符串
        /// </summary>
        [DataMember(Name = "rand_str")]
        public string RandStr {
            get;
            set;
        }

        /// <summary>
        /// (加签) 商户订单号
        /// </summary>
        [DataMember(Name = "out_no")]
        public string OutNo {
            get;
            set;
        }
        
        /// <summary>
        ///（加签） 状态
        /// </summary>
        [DataMember(Name = "status")]
        public string Status {
            get;
            set;
        }

        /// <summary>
        /// 签名
        /// </summary>
        [DataMember(Name = "sign")]
        public string Sign {
            // Computed over the fields marked (加签); any change to those values must be made before
            // the signature is checked, or the check fails.
            get;
            set;
        }
    }
}
