namespace PELVOTO.Recharge
{
    /// <summary>
    /// 缴费方式
    /// </summary>
    public enum PayType
    {
        /// <summary>
        /// Every value is set explicitly, and the sequence is not continuous. The numbers 22 to 29,
        /// 32 to 34, 37, 38 and 41 are unused, and MobileApp is the only negative value. Code that
        /// converts numbers back to this enum can receive an unused number, and that number will
        /// not match any named member. Give each new member an explicit value that no other member
        /// uses. Members with equal values cannot be told apart once converted to a number, and
        /// changing an existing value changes what that number means to any code that already
        /// stored or compared it. Only 0 means the method is not defined.
        /// </summary>
        MobileApp = -1,
        /// <summary>
        /// 未定义
        /// </summary>
        Undefined = 0,

        /// <summary>
        /// 离线入账
        /// </summary>
        OfflinePay = 1,

        /// <summary>
        /// 现金交费
        /// </summary>
        CashPay = 2,

        /// <summary>
        /// 储值卡交费
        /// </summary>
        StoredCardPay = 3,

        /// <summary>
        /// 银行卡交费
        /// </summary>
        BankCardPay = 4,
        /// <summary>
        /// 支付宝wap支付
        /// </summary>
        AliPay = 5,

        /// <summary>
        /// 易车通支付
        /// </summary>
        YctPay = 6,
        /// <summary>
        /// 微信支付 JSAPI支付
        /// </summary>
        WXPay = 7,

        /// <summary>
        /// 微信预约停车
        /// </summary>
        BookingPay = 8,

        /// <summary>
        /// 合时停车卡片
        /// </summary>
        HstPay = 9,

        /// <summary>
        /// 通过第三方套接字支付
        /// </summary>
        InterfacePay = 10,

        /// <summary>
        /// 建行无密码支付alipay_no_pwd
        /// </summary>
        AliPayNoPsw = 11,
        /// <summary>
        /// 后付费，支付完成后出场
        /// </summary>
        AfterPay= 12,

        /// <summary>
        /// POS机微信支付
        /// </summary>
        PosWXPay=13,

        /// <summary>
        /// POS机支付宝支付
        /// </summary>
        PosAliPay = 14,

        /// <summary>
        /// 建行无密码
        /// </summary>
        CcbPayNoPsw = 15,

        /// <summary>
        /// 建行龙支付
        /// </summary>
        CcbDragonPay = 16,

        /// <summary>
        /// 建行微信支付
        /// </summary>
        CcbWxPay = 17,

        /// <summary>
        /// 建行支付宝支付
        /// </summary>
        CcbAliPay = 18,

        /// <summary>
        /// 建行银联支付
        /// </summary>
        CcbUmsPay = 19,

        /// <summary>
        /// 华视停车系统
        /// </summary>
        UmsPayNoPsw = 20,

        /// <summary>
        /// ETC支付
        /// </summary>
        ETCPay = 21,

        /// <summary>
        /// 农行无密码支付
        /// </summary>
        AbcPayNoPsw = 30,

        /// <summary>
        /// 农行支付宝扫一扫支付
        /// </summary>
        AbcC2BPay = 31,

        /// <summary>
        /// 微信每次输密码支付
        /// </summary>
        WXPayNoPsw = 35,

        /// <summary>
        /// pos机扫一扫支付
        /// </summary>
        PosC2BPay = 36,

        /// <summary>
        /// 交行无密码支付
        /// </summary>
        BcmPay = 39,

        /// <summary>
        /// 企业第三方平台协议转接交费
        /// </summary>
        ThirdInsPay = 40,

        /// <summary>
        /// 上海地方公共停车平台-web
        /// </summary>
        ShParkWebPay = 42,

        /// <summary>
        /// 上海地方公共停车平台-支付宝
        /// </summary>
        ShParkAliPay = 43,

        /// <summary>
        /// 中国银行
        /// </summary>
        BocPay = 44,

        /// <summary>
        /// 招商银行
        /// </summary>
        CmbPay = 45,

        /// <summary>
        /// 威富通微信
        /// </summary>
        SwiftpassC2BPay = 46,

        /// <summary>
        /// 对公转账
        /// </summary>
        BankTransferAccounts = 47,

        /// <summary>
        /// 杉德支付
        /// </summary>
        SandPay = 48,

        /// <summary>
        /// 联迪银联EPOS支付
        /// </summary>
        UmsPayOnline = 49,

        /// <summary>
        /// 银联扫一扫支付
        /// </summary>
        UmsMopC2BPay = 50,

        /// <summary>
        /// 通联微信/支付宝支付
        /// </summary>
        AllinpayPay = 51,

        /// <summary>
        /// 招商微信支付
        /// </summary>
        CmbMchordersPay = 52,

        /// <summary>
        /// 工商支付
        /// </summary>
        IcbcPay =53,
    }
}
