namespace tordenia.os.CATone.Invoice.Ums
{
    /// <summary>
    /// 银联电子开票接口返回代码
    /// </summary>
    public class UmsEInvoiceResCode
    {
        /// <summary>
        /// 交易成功
        /// </summary>
        public const string Success = "SUCCESS";

        /// <summary>
        /// 未定义错误
        /// </summary>
        public const string UndefinedError = "999";

        /// <summary>
        /// 服务器内部错误
        /// </summary>
        public const string INTERNAL_ERROR = "INTERNAL_ERROR";

        /// <summary>
        /// 请求报文错误
        /// </summary>
        public const string BAD_REQUEST = "BAD_REQUEST";

        /// <summary>
        /// 服务调用失败
        /// </summary>
        public const string NO_SERVICE = "NO_SERVICE";

        /// <summary>
        /// 请求接口超时
        /// </summary>
        public const string TIMEOUT = "TIMEOUT";

        /// <summary>
        /// 查询订单不存在
        /// </summary>
        public const string NO_ORDER = "NO_ORDER";

        /// <summary>
        /// 操作不允许
        /// </summary>
        public const string OPERATION_NOT_ALLOWED = "OPERATION_NOT_ALLOWED";

		/// <summary>
        /// 交易对方不能接收
        /// </summary>
        public const string TARGET_FAIL = "TARGET_FAIL";

        /// <summary>
        /// 订单重复提交
        /// </summary>
        public const string DUP_ORDER = "DUP_ORDER";

        /// <summary>
        /// 网络连接异常
        /// </summary>
        public const string NET_ERROR = "NET_ERROR";

        /// <summary>
        /// 接入商户未配置
        /// </summary>
        public const string NO_MERCHANT = "NO_MERCHANT";

        /// <summary>
        /// 订单处理中
        /// </summary>
        public const string ORDER_PROCESSING = "ORDER_PROCESSING";

        /// <summary>
        /// 商户非法或未接入
        /// </summary>
        public const string INACTIVE_MERCHANT = "INACTIVE_MERCHANT";

        /// <summary>
        /// 请求报文中时间异常
        /// </summary>
        public const string ABNORMAL_REQUEST_TIME = "ABNORMAL_REQUEST_TIME";

        /// <summary>
        /// 交易失败丢弃
        /// </summary>
        public const string TXN_DISCARDED = "TXN_DISCARDED";

        /// <summary>
        /// 报文验签不通过
        /// </summary>
        public const string BAD_SIGN = "BAD_SIGN";

        /// <summary>
        /// 请求来源不合法
        /// </summary>
        public const string INVALID_MSGSRC = "INVALID_MSGSRC";

        /// <summary>
        /// 非法交易
        /// </summary>
        public const string INVALID_ORDER = "INVALID_ORDER";

        /// <summary>
        /// 不允许跨日交易
        /// </summary>
        public const string NO_CROSS_DAY_TRADING = "NO_CROSS_DAY_TRADING";

        /// <summary>
        /// 不在IP白名单内
        /// </summary>
        public const string DENIED_IP = "DENIED_IP";

        /// <summary>
        /// 接入商户配置不合法
        /// </summary>
        public const string INVLID_MERCHANT_CONFIG = "INVLID_MERCHANT_CONFIG";

        /// <summary>
        /// 接口返回格式错误。
        /// </summary>
        public const string INVALID_RESPONSE = "INVALID_RESPONSE";
    }
}
