/*
 * Defines the fields of a SandPay asynchronous notification as a serializable data contract, with
 * each property bound to the snake_case key in its DataMember Name. SandPayCallbackPage fills it
 * from the posted form fields and decides whether to handle the notification by its TradeStatus.
 * All values, amounts and times included, stay as the strings received, so no parsing or rounding
 * happens here.
 */
using System;
using System.Runtime.Serialization;
using log4net;
using tordenia.Util;

namespace tordenia.UmsService.SandPay
{
    /// <summary>
    /// 杉德异步通知请求参数
    /// </summary>
    [Serializable]
    [DataContract]
    public class SandPayCallbackRequest
    {
        #region 请求参数

        /// <summary>
        /// 支付宝分配给开发者的应用ID。(支付宝应用标识)
        /// </summary>
        [DataMember(Name = "app_id")]
        public string AppId
        {
            // Filled from the app_id form field. SandPayRequest uses the same key name, and there
            // it holds a fixed value.
            get;
            set;
        }

        /// <summary>
        /// 买家支付宝账号对应的支付宝唯一用户号。以2088开头的纯16位数字。(用户微信openId与支付宝账号一对一绑定)
        /// </summary>
        [DataMember(Name = "buyer_id")]
        public string BuyerId
        {
            get;
            set;
        }

        /// <summary>
        /// 通知类型源参数回传 。
        /// </summary>
        [DataMember(Name = "notify_type")]
        public string NotifyType
        {
            get;
            set;
        }

        /// <summary>
        /// 订单支付的金额，精确到小数点后2位，单位：元。示例值：100.00。
        /// </summary>
        [DataMember(Name = "pay_amount")]
        public string PayAmount
        {
            // A yuan string. Comparing it with fen amounts means multiplying by 100, so 100.00
            // becomes 10000.
            get;
            set;
        }

        /// <summary>
        /// 支付成功时的时间，yyyyMMddHHmmss。示例值：20151010150560
        /// </summary>
        [DataMember(Name = "pay_success_time")]
        public string PaySuccessTime
        {
            // Compact text with no separators, unlike the dash-and-colon timestamp that
            // SandPayRequest sends.
            get;
            set;
        }

        /// <summary>
        /// 支付方式	微信：WECHAT、支付宝：ALIPAY、杉德钱包：SDPAY 、银联扫码：UQRCODEPAY  、银联闪付：UPAY
        /// </summary>
        [DataMember(Name = "pay_way_code")]
        public string PayWayCode
        {
            get;
            set;
        }

        /// <summary>
        /// 支付方式标	NATIVE：扫码支付、APP：调起支付APP支付、JSAPI：普通微信支付、MINI：小程序支付、MICROPAY：银行/微信/支付宝条码支付
        /// </summary>
        [DataMember(Name = "pay_mode_code")]
        public string PayModeCode
        {
            get;
            set;
        }

        /// <summary>
        /// 微信支付类型	WECHAT_NATIVE ：微信扫码、 WECHAT_APP ：微信APP支付、 WECHAT_JSAPI：微信公众号、WECHAT_MINI : 微信小程序
        /// </summary>
        [DataMember(Name = "bank_way_code")]
        public string BankWayCode
        {
            get;
            set;
        }

        /// <summary>
        /// 结算金额
        /// </summary>
        [DataMember(Name = "settle_amount")]
        public string SettleAmount
        {
            get;
            set;
        }

        /// <summary>
        /// 同一订单在多个子商户下同时提交支付请求时，杉德支付可能会返回多个子订单，结算时使用结算子商户号+外部订单号+杉德交易订单号组合来区分每个订单。
        /// </summary>
        [DataMember(Name = "settle_app_id")]
        public string SettleAppId
        {
            // Together with OutOrderNo and PlatTrxNo, this identifies one sub-order. Matching on
            // OutOrderNo alone can therefore hit several sub-orders of one payment.
            get;
            set;
        }

        /// <summary>
        /// 商户系统内部的订单号,32个字符内、可包含字母, 确保在商户系统唯一，如：202106151234450001。
        /// </summary>
        [DataMember(Name = "out_order_no")]
        public string OutOrderNo
        {
            get;
            set;
        }

        /// <summary>
        /// 订单在杉德系统中的交易订单号，与结算子商户号（settle_app_id）+	外部订单号（out_order_no）组合使用。	202106161008996571022557185
        /// </summary>
        [DataMember(Name = "plat_trx_no")]
        public string PlatTrxNo
        {
            get;
            set;
        }

        /// <summary>
        /// 银行系统内部的订单号。	202106160202211
        /// </summary>
        [DataMember(Name = "bank_order_no")]
        public string BankOrderNo
        {
            get;
            set;
        }

        /// <summary>
        /// 银行系统返回的交易订单号。缺少此字段杉德系统视为不完整的订单数据，直接拒绝交易。	20210616220040511100201528120112
        /// </summary>
        [DataMember(Name = "bank_trx_no")]
        public string BankTrxNo
        {
            // Kept as a string because values like the 32-digit example exceed every integer type.
            get;
            set;
        }

        /// <summary>
        /// 签名方式常量：MD5 、RSA2（建议）
        /// </summary>
        [DataMember(Name = "sign_type")]
        public string SignType
        {
            get;
            set;
        }

        /// <summary>
        /// 交易状态	WAIT_BUYER_PAY（等待付款）、SUCCESS（支付成功）
        /// </summary>
        [DataMember(Name = "trade_status")]
        public string TradeStatus
        {
            // SandPayCallbackPage compares this with the exact string SUCCESS before calling
            // DoRequest. WAIT_BUYER_PAY or any other value is acknowledged without being handled.
            get;
            set;
        }

        /// <summary>
        /// 请求头的reserved字段， 返回时原样返回
        /// </summary>
        [DataMember(Name = "req_reserved")]
        public string ReqReserved
        {
            // ParseRequestInfo never sets this field or BuyerTradeFundBillDetail, so on the
            // callback page both stay null.
            get;
            set;
        }

        /// <summary>
        /// 微信/支付宝交易支付通知中的资金账单详情。
        /// </summary>
        [DataMember(Name = "buyer_trade_fund_bill_detail")]
        public string BuyerTradeFundBillDetail
        {
            get;
            set;
        }

        /// <summary>
        /// 签名值
        /// </summary>
        [DataMember(Name = "sign")]
        public string Sign
        {
            get;
            set;
        }

        #endregion
    }
}
