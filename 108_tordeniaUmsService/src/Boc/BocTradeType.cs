namespace tordenia.UmsService.Boc
{
    /// <summary>
    /// 中行B2B受理平台交易类型
    /// </summary>
    public sealed class BocTradeType
    {
        /// <summary>
        /// 微信
        /// </summary>
        public const string NATIVE_WX = "NATIVE_WX";

        /// <summary>
        /// 支付宝
        /// </summary>
        public const string NATIVE_ZFB = "NATIVE_ZFB";

        /// <summary>
        /// 微信小程序
        /// </summary>
        public const string WXAPP = "WXAPP";

        /// <summary>
        /// 支付宝手机网站
        /// </summary>
        public const string ZFBWAP = "ZFBWAP";
    }
}
