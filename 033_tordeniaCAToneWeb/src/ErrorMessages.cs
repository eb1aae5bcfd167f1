namespace tordenia.CATone.Web
{
    /// <summary>
    /// ResResult.ErrCode values CatClientService answers park clients with: 0 success and 1 the general failure, as
    /// the services set (tordenia.Util.ErrorCode); the rest name the failures a client may tell apart. 999 is left to
    /// the acquirers' unknown result (UmsResCode.ERROR) and 2 to their repeated trade.
    /// </summary>
    public static class ErrorMessages
    {
        public const int ERR_SUCCESS = 0;
        public const int ERR_NORMAL = 1;
        public const int ERR_INVALID_APPKEY = 101;
        public const int ERR_INVALID_ORDER_NO = 102;
        public const int ERR_NOLICENSEPLATE = 103;
        /// <summary>the plate has signed no no-password payment with this acquirer</summary>
        public const int ERR_NOPSW_PAY_NO_AUTH = 104;
        /// <summary>the payment config is no no-password payment this service handles: the next config is tried</summary>
        public const int ERR_NOPSW_PAY_NO_FOUND = 105;
        /// <summary>the WeChat micro-pay answered no result: the payment's outcome is unknown</summary>
        public const int ERR_WX_PAY_ERR = 106;
        /// <summary>the Alipay micro-pay's outcome is unknown</summary>
        public const int ERR_ALI_PAY_ERR = 107;
    }
}
