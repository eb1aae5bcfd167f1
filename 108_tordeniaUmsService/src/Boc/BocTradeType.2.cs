using tordenia.UmsService.Boc;

namespace tordenia.UmsService.Boc
{
    /// <summary>
    /// String constants naming the trade types. The class is sealed and holds no state.
    /// </summary>
    public sealed class BocTradeType
    {
        /// <summary>
        /// 微信H5交易
        /// </summary>
        public const string NATIVE_WX = "NATIVE_WX";

        /// <summary>
        /// 支付宝H5交易
        /// </summary>
        public const string NATIVE_ZFB = "NATIVE_ZFB";

        /// <summary>
        /// 微信小程序交易
        /// </summary>
        public const string WXAPP = "WXAPP";

        /// <summary>
        /// 支付H5交易
        /// </summary>
        public const string ZFBWAP = "ZFBWAP";
    }
}
