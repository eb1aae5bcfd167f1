/*
 * Maps reply status codes to a Chinese message and to an integer result. Two families of codes
 * share one table. The four-digit values describe system-level outcomes such as authentication,
 * and the two-character values describe the outcome of the trade itself. GetMessage and
 * ToSystemCode switch over the same constants, so a newly added code needs a case in both methods.
 */
namespace tordenia.UmsService.PosB2C
{
    /**
     * 返回状态码
     */
    public class PosB2CResCode
    {
        /// <summary>
        /// 认证成功
        /// </summary>
        public const string Success4Sys = "0000";

        /// <summary>
        /// 认证失败
        /// </summary>
        public const string AuthenticateFailed = "1000";

        /// <summary>
        /// 授权失败
        /// </summary>
        public const string AuthorizeFailed = "1001";

        /// <summary>
        /// 系统参数错误
        /// </summary>
        public const string SysParamsError = "9001";

        /// <summary>
        /// 系统错误
        /// </summary>
        public const string SysError = "9999";

        /// <summary>
        /// Trade-level codes are two characters and system-level codes are four digits, so both
        /// sets can sit in one switch without two cases colliding.
        /// </summary>
        public const string Success4Trade = "00";    /*交易成功*/
        public const string InvalidMerchant = "03";   /*无效商户*/
        public const string NoExistsTrade = "22";   /*原交易不存在*/
        public const string NoFoundTrade = "25";   /*找不到原始交易*/
        public const string PackageFormatError = "30";  /*报文格式错误*/
        public const string NoAllowTrade = "57";   /*不允许此交易*/
        public const string OutAmountLimit = "61";   /*超出金额限制*/
        public const string AmountError = "64";   /*原始金额错误*/
        public const string AbnormalLine = "92";   /*发卡方线路异常*/
        public const string RepeatTrade = "94";   /*重复交易*/
        public const string AbnormalExchangeCenter = "96";   /*交换中心异常*/
        public const string UnregisteredTerminalCode = "97";   /*终端号未登记*/
        public const string FailureToSafetyHandling = "A7";   /*安全处理失败*/
        public const string Error = "ER";   /*参见具体返回信息*/
        public const string NoTradeInfo = "FF";   /*查不到交易信息*/

        /// <summary>
        /// 得到消息
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public static string GetMessage(string code)
        {
            // Any code not listed, including null, falls through every case and returns this
            // default text.
            string msg = "未知";
            // A switch on a string compares exact, case-sensitive values, so "a7" does not match
            // FailureToSafetyHandling.
            switch (code)
            {
                case Success4Sys: msg = "正常"; break;
                case AuthenticateFailed: msg = "认证失败"; break;
                case AuthorizeFailed: msg = "授权失败"; break;
                case SysParamsError: msg = "参数校验失败"; break;
                case SysError: msg = "系统错误"; break;
                case Success4Trade: msg = "交易成功"; break;
                case InvalidMerchant: msg = "无效商户"; break;
                case NoExistsTrade: msg = "原交易不存在"; break;
                case NoFoundTrade: msg = "找不到原始交易"; break;
                case PackageFormatError: msg = "报文格式错误"; break;
                case NoAllowTrade: msg = "不允许此交易"; break;
                case OutAmountLimit: msg = "超出金额限制"; break;
                case AmountError: msg = "原始金额错误"; break;
                case AbnormalLine: msg = "发卡方线路异常"; break;
                case RepeatTrade: msg = "重复交易"; break;
                case AbnormalExchangeCenter: msg = "交换中心异常"; break;
                case UnregisteredTerminalCode: msg = "终端号未登记"; break;
                case FailureToSafetyHandling: msg = "安全处理失败"; break;
                // ER carries no meaning of its own; the caller is pointed at the detailed message
                // in the reply.
                case Error: msg = "参见具体返回信息"; break;
                case NoTradeInfo: msg = "查不到交易信息"; break;
            }

            return msg;
        }

        // 系统返回码转换 system return code transform
        public static int ToSystemCode(string code)
        {
            // Starting at 1 makes every unlisted or null code count as a failure, the same as the
            // explicitly listed error codes.
            int result = 1;
            switch (code)
            {
                // Both success codes, the system-level "0000" and the trade-level "00", map to 0.
                case Success4Sys: result = 0; break;
                case AuthenticateFailed: result = 1; break;
                case AuthorizeFailed: result = 1; break;
                case SysParamsError: result = 1; break;
                case SysError: result = 1; break;
                case Success4Trade: result = 0; break;
                case InvalidMerchant: result = 1; break;
                case NoExistsTrade: result = 1; break;
                case NoFoundTrade: result = 1; break;
                case PackageFormatError: result = 1; break;
                case NoAllowTrade: result = 1; break;
                case OutAmountLimit: result = 1; break;
                case AmountError: result = 1; break;
                case AbnormalLine: result = 1; break;
                // RepeatTrade is the only code with a distinct result, 511, so callers can tell a
                // duplicate submission apart from other failures. For example, ToSystemCode("94")
                // returns 511, while ToSystemCode("61") returns 1.
                case RepeatTrade: result = 511; break;
                case AbnormalExchangeCenter: result = 1; break;
                case UnregisteredTerminalCode: result = 1; break;
                case FailureToSafetyHandling: result = 1; break;
                case Error: result = 1; break;
                case NoTradeInfo: result = 1; break;
            }
            // Only the values 0, 1 and 511 can come back from this method.
            return result;
        }
    }
}
