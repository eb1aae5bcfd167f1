/*
 * Maps the terminal gateway's response codes to display text and to the service's integer results.
 * Two families of string constants share one set of values: four-character system codes such as
 * "0000" and "9999", and two-character trade codes such as "00" and "94". GetMessage and
 * ToSystemCode each switch over the same constants. A new code must therefore be added as a
 * constant and to both switches; otherwise it reads as "未知" and converts to the unknown-error
 * result.
 */
using System.Security.Cryptography;
using System.ServiceModel;
using System.Runtime.Serialization.Json;
using System.Security.Cryptography.X509Certificates;
using log4net;
using System.Xml.Serialization;
using Newtonsoft.Json;
using tordenia.UmsService;

namespace tordenia.UmsService.PosB2C
{
    /// <summary>
    /// 笔易通响应码
    /// </summary>
    public class PosB2CResCode
    {
        /// <summary>
        /// 系统处理成功
        /// </summary>
        public const string Success4Sys = "0000";

        /// <summary>
        /// The system-level codes are four characters long, so they never collide with the
        /// two-character trade codes in the same switch.
        /// </summary>
        public const string AuthenticateFailed = "1000";

        public const string AuthorizeFailed = "1001";

        /// <summary>
        /// A system-level parameter-check failure, separate from the trade-level format error "30",
        /// although both convert to the same global result.
        /// </summary>
        public const string SysParamsError = "9001";

        public const string SysError = "9999";

        /// <summary>
        /// 交易成功
        /// </summary>
        public const string Success4Trade = "00";
        /// <summary>
        /// 无效商户
        /// </summary>
        public const string InvalidMerchant = "03";
        /// <summary>
        /// 原交易不存在
        /// </summary>
        public const string NoExistsTrade = "22";

        /// <summary>
        /// 找不到原始交易
        /// </summary>
        public const string NoFoundTrade = "25";

        /// <summary>
        /// 报文格式错误
        /// </summary>
        public const string PackageFormatError = "30";

        /// <summary>
        /// 不允许此交易
        /// </summary>
        public const string NoAllowTrade = "57";

        /// <summary>
        /// 超出金额限制
        /// </summary>
        public const string OutAmountLimit = "61";

        /// <summary>
        /// 原始金额错误
        /// </summary>
        public const string AmountError = "64";

        /// <summary>
        /// 发卡方线路异常
        /// </summary>
        public const string AbnormalLine = "92";

        /// <summary>
        /// 重复交易
        /// </summary>
        public const string RepeatTrade = "94";

        /// <summary>
        /// 交换中心异常
        /// </summary>
        public const string AbnormalExchangeCenter = "96";

        /// <summary>
        ///终端号未登记
        /// </summary>
        public const string UnregisteredTerminalCode = "97";

        /// <summary>
        /// 安全处理失败
        /// </summary>
        public const string FailureToSafetyHandling = "A7";

        /// <summary>
        /// 参见具体返回信息
        /// </summary>
        public const string Error = "ER";

        /// <summary>
        /// 查不到交易信息
        /// </summary>
        public const string NoTradeInfo = "FF";


        /// <summary>
        /// Matches the code exactly and case-sensitively against every constant. For example, "94"
        /// returns "重复交易", while "0001", "a7" or null match no case and keep the default text.
        /// </summary>
        public static string GetMessage(string code)
        {
            // Returned for any unlisted code, including null and the empty string.
            string strResult = "未知";
            switch (code)
            {


                // System success "0000" and trade success "00" are distinct codes with different
                // display texts.
                case Success4Sys:
                    strResult = "正常";
                    break;
                case AuthenticateFailed:
                    strResult = "认证失败";
                    break;
                case AuthorizeFailed:
                    strResult = "授权失败";
                    break;
                case SysParamsError:
                    strResult = "参数校验失败";
                    break;
                case SysError:
                    strResult = "系统错误";
                    break;
                case Success4Trade:
                    strResult = "交易成功";
                    break;
                case InvalidMerchant:
                    strResult = "无效商户";
                    break;
                case NoExistsTrade:
                    strResult = "原交易不存在";
                    break;
                case NoFoundTrade:
                    strResult = "找不到原始交易";
                    break;
                case PackageFormatError:
                    strResult = "报文格式错误";
                    break;
                case NoAllowTrade:
                    strResult = "不允许此交易";
                    break;
                case OutAmountLimit:
                    strResult = "超出金额限制";
                    break;
                case AmountError:
                    strResult = "原始金额错误";
                    break;
                case AbnormalLine:
                    strResult = "发卡方线路异常";
                    break;
                case RepeatTrade:
                    strResult = "重复交易";
                    break;
                case AbnormalExchangeCenter:
                    strResult = "交换中心异常";
                    break;
                case UnregisteredTerminalCode:
                    strResult = "终端号未登记";
                    break;
                case FailureToSafetyHandling:
                    strResult = "安全处理失败";
                    break;
                case Error:
                    strResult = "参见具体返回信息";
                    break;
                case NoTradeInfo:
                    strResult = "查不到交易信息";
                    break;
            }
            return strResult;
        }

        /// <summary>
        /// 转为系统全局码
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public static int ToSystemCode(string code)
        {
            // Starts from the unknown-error result, so unlisted codes, null and empty input all
            // end there. Most of the explicit cases below set that same value again.
            int ret = CommonService.GLOBAL_RESULT_UNKNOW_ERROR;
            switch (code)
            {
                // Both "0000" and "00" map to GLOBAL_RESULT_OK, so the result alone does not show
                // which layer reported success.
                case Success4Sys:
                    ret = CommonService.GLOBAL_RESULT_OK;
                    break;
                // Authentication, authorization, parameter and system failures all become the same
                // unknown-error result, and only GetMessage keeps them apart.
                case AuthenticateFailed:
                    ret = CommonService.GLOBAL_RESULT_UNKNOW_ERROR;
                    break;
                case AuthorizeFailed:
                    ret = CommonService.GLOBAL_RESULT_UNKNOW_ERROR;
                    break;
                case SysParamsError:
                    ret = CommonService.GLOBAL_RESULT_UNKNOW_ERROR;
                    break;
                case SysError:
                    ret = CommonService.GLOBAL_RESULT_UNKNOW_ERROR;
                    break;
                case Success4Trade:
                    ret = CommonService.GLOBAL_RESULT_OK;
                    break;
                // Merchant, original-trade, format and amount errors likewise collapse into the
                // unknown-error result.
                case InvalidMerchant:
                    ret = CommonService.GLOBAL_RESULT_UNKNOW_ERROR;
                    break;
                case NoExistsTrade:
                    ret = CommonService.GLOBAL_RESULT_UNKNOW_ERROR;
                    break;
                case NoFoundTrade:
                    ret = CommonService.GLOBAL_RESULT_UNKNOW_ERROR;
                    break;
                case PackageFormatError:
                    ret = CommonService.GLOBAL_RESULT_UNKNOW_ERROR;
                    break;
                case NoAllowTrade:
                    ret = CommonService.GLOBAL_RESULT_UNKNOW_ERROR;
                    break;
                case OutAmountLimit:
                    ret = CommonService.GLOBAL_RESULT_UNKNOW_ERROR;
                    break;
                case AmountError:
                    ret = CommonService.GLOBAL_RESULT_UNKNOW_ERROR;
                    break;
                case AbnormalLine:
                    ret = CommonService.GLOBAL_RESULT_UNKNOW_ERROR;
                    break;
                // The only failure with its own global result. A repeated trade returns
                // GLOBAL_RESULT_REPEAT_TRADE, so a duplicate order can be handled differently from
                // other errors.
                case RepeatTrade://订单重复
                    ret = CommonService.GLOBAL_RESULT_REPEAT_TRADE;
                    break;
                case AbnormalExchangeCenter:
                    ret = CommonService.GLOBAL_RESULT_UNKNOW_ERROR;
                    break;
                case UnregisteredTerminalCode:
                    ret = CommonService.GLOBAL_RESULT_UNKNOW_ERROR;
                    break;
                case FailureToSafetyHandling:
                    ret = CommonService.GLOBAL_RESULT_UNKNOW_ERROR;
                    break;
                case Error:
                    ret = CommonService.GLOBAL_RESULT_UNKNOW_ERROR;
                    break;
                // Even "FF", meaning no trade information was found, becomes the unknown-error
                // result rather than a distinct not-found value.
                case NoTradeInfo:
                    ret = CommonService.GLOBAL_RESULT_UNKNOW_ERROR;
                    break;
            }
            // For example, ToSystemCode("94") returns GLOBAL_RESULT_REPEAT_TRADE and
            // ToSystemCode("61") returns GLOBAL_RESULT_UNKNOW_ERROR.
            return ret;
        }



    }


}
