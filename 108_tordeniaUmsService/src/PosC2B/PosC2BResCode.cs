/*
 * Maps the string result codes of the PosC2B channel in two ways: to readable Chinese messages
 * through GetMessage, and to the system's UmsResCode values through ToSystemCode. Each constant's
 * value is its own name, and both methods switch on these constants, so matching is exact and
 * case-sensitive. Unknown codes get fixed fallbacks rather than errors: the message "未知" and the
 * code UmsResCode.Doing.
 */
using tordenia.UmsService.Ums;

namespace tordenia.UmsService.PosC2B
{
    /// <summary>
    /// All members are constants or static methods, so the class holds no state.
    /// </summary>
    public class PosC2BResCode
    {
        /// <summary>
        /// Each value must equal the code string exactly as received, because the switches compare
        /// by value. Changing a value silently sends that code to the fallbacks.
        /// </summary>
        public const string SUCCESS = "SUCCESS";
        public const string INTERNAL_ERROR = "INTERNAL_ERROR";
        public const string BAD_REQUEST = "BAD_REQUEST";
        public const string NO_SERVICE = "NO_SERVICE";
        public const string TIMEOUT = "TIMEOUT";
        public const string NO_ORDER = "NO_ORDER";
        public const string OPERATION_NOT_ALLOWED = "OPERATION_NOT_ALLOWED";
        public const string TARGET_FAIL = "TARGET_FAIL";
        public const string DUP_ORDER = "DUP_ORDER";
        public const string NET_ERROR = "NET_ERROR";
        public const string NO_MERCHANT = "NO_MERCHANT";
        public const string ORDER_PROCESSING = "ORDER_PROCESSING";
        public const string INACTIVE_MERCHANT = "INACTIVE_MERCHANT";
        public const string ABNORMAL_REQUEST_TIME = "ABNORMAL_REQUEST_TIME";
        public const string TXN_DISCARDED = "TXN_DISCARDED";
        public const string BAD_SIGN = "BAD_SIGN";
        public const string INVALID_MSGSRC = "INVALID_MSGSRC";
        public const string INVALID_ORDER = "INVALID_ORDER";
        public const string NO_CROSS_DAY_TRADING = "NO_CROSS_DAY_TRADING";
        public const string DENIED_IP = "DENIED_IP";
        /// <summary>
        /// The spelling INVLID is part of both the name and the value, so it matches only a
        /// received code spelled the same way.
        /// </summary>
        public const string INVLID_MERCHANT_CONFIG = "INVLID_MERCHANT_CONFIG";
        public const string INVALID_RESPONSE = "INVALID_RESPONSE";

        /// <summary>
        /// Looks up a Chinese message for a code. A null, empty or unlisted code returns the
        /// starting value set below.
        /// </summary>
        public static string GetMessage(string code)
        {
            // For example, GetMessage("success") returns this value, because the case must match.
            string msg = "未知";
            switch (code)
            {
                case SUCCESS:
                    msg = "成功";
                    break;
                case INTERNAL_ERROR:
                    msg = "内部错误";
                    break;
                case BAD_REQUEST:
                    msg = "请求报文有错";
                    break;
                case NO_SERVICE:
                    msg = "没有能处理请求msgtype的服务";
                    break;
                case TIMEOUT:
                    msg = "处理超时";
                    break;
                case NO_ORDER:
                    msg = "找不到请求的原始订单";
                    break;
                case OPERATION_NOT_ALLOWED:
                    msg = "当前不允许此操作";
                    break;
                case TARGET_FAIL:
                    msg = "支付宝方支付失败";
                    break;
                case DUP_ORDER:
                    msg = "重复的订单请求";
                    break;
                case NET_ERROR:
                    msg = "跟支付包通讯出问题";
                    break;
                case NO_MERCHANT:
                    msg = "找不到请求指定的商";
                    break;
                case ORDER_PROCESSING:
                    msg = "订单正在处理中，不允许并发操作。";
                    break;
                case INACTIVE_MERCHANT:
                    msg = "商户被置为inactive状态";
                    break;
                case ABNORMAL_REQUEST_TIME:
                    msg = "请求时间异常";
                    break;
                case TXN_DISCARDED:
                    msg = "请求开始处理时间延迟过大，交易被丢弃。";
                    break;
                case BAD_SIGN:
                    msg = "签名错误";
                    break;
                case INVALID_MSGSRC:
                    msg = "商户来源错误";
                    break;
                case INVALID_ORDER:
                    msg = "订单信息异常";
                    break;
                case NO_CROSS_DAY_TRADING:
                    msg = "不允许跨日交易";
                    break;
                case DENIED_IP:
                    msg = "不允许此IP交易";
                    break;
                case INVLID_MERCHANT_CONFIG:
                    msg = "错误的商户配置";
                    break;
                case INVALID_RESPONSE:
                    msg = "无效的应答报文";
                    break;
            }
            // The switch has no throwing path, so any input yields a string.
            return msg;
        }

        /// <summary>
        /// Collapses the 22 channel codes into three system outcomes. SUCCESS becomes SUCCESS,
        /// DUP_ORDER and TXN_DISCARDED become DuplicateSubmition, and every other listed or
        /// unlisted code, including null, becomes Doing.
        /// </summary>
        public static int ToSystemCode(string code)
        {
            // Starting value. For example, ToSystemCode("") matches no case and returns it
            // unchanged.
            int c = UmsResCode.Doing;
            switch (code)
            {
                // Only SUCCESS yields UmsResCode.SUCCESS.
                case SUCCESS:
                    c = UmsResCode.SUCCESS;
                    break;
                // Error codes such as INTERNAL_ERROR, TIMEOUT or BAD_SIGN also map to Doing, so
                // this method cannot tell them apart from a pending result. GetMessage still tells
                // them apart.
                case INTERNAL_ERROR:
                    c = UmsResCode.Doing;
                    break;
                case BAD_REQUEST:
                    c = UmsResCode.Doing;
                    break;
                case NO_SERVICE:
                    c = UmsResCode.Doing;
                    break;
                case TIMEOUT:
                    c = UmsResCode.Doing;
                    break;
                case NO_ORDER:
                    c = UmsResCode.Doing;
                    break;
                case OPERATION_NOT_ALLOWED:
                    c = UmsResCode.Doing;
                    break;
                case TARGET_FAIL:
                    c = UmsResCode.Doing;
                    break;
                // ToSystemCode("DUP_ORDER") returns DuplicateSubmition, while
                // ToSystemCode("ORDER_PROCESSING") returns Doing.
                case DUP_ORDER:
                    c = UmsResCode.DuplicateSubmition;
                    break;
                case NET_ERROR:
                    c = UmsResCode.Doing;
                    break;
                case NO_MERCHANT:
                    c = UmsResCode.Doing;
                    break;
                case ORDER_PROCESSING:
                    c = UmsResCode.Doing;
                    break;
                case INACTIVE_MERCHANT:
                    c = UmsResCode.Doing;
                    break;
                case ABNORMAL_REQUEST_TIME:
                    c = UmsResCode.Doing;
                    break;
                // TXN_DISCARDED gets the same DuplicateSubmition result as DUP_ORDER.
                case TXN_DISCARDED:
                    c = UmsResCode.DuplicateSubmition;
                    break;
                case BAD_SIGN:
                    c = UmsResCode.Doing;
                    break;
                case INVALID_MSGSRC:
                    c = UmsResCode.Doing;
                    break;
                case INVALID_ORDER:
                    c = UmsResCode.Doing;
                    break;
                case NO_CROSS_DAY_TRADING:
                    c = UmsResCode.Doing;
                    break;
                case DENIED_IP:
                    c = UmsResCode.Doing;
                    break;
                case INVLID_MERCHANT_CONFIG:
                    c = UmsResCode.Doing;
                    break;
                case INVALID_RESPONSE:
                    c = UmsResCode.Doing;
                    break;
            }
            return c;
        }
    }
}
