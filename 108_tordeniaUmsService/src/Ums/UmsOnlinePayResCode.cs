/*
 * Translates response codes from the payment gateway into an internal integer status and a Chinese
 * description. ToSystemCode collapses every code into success (0) or failure (1), while GetMessage
 * keeps the per-code detail. A caller that needs to tell a pending request from a rejection must
 * therefore compare the raw code, not the integer. Both methods are static lookups over string
 * switches and hold no state.
 */
namespace tordenia.UmsService.Ums
{
/// <summary>
    /// 账户有效性验证结果码
    /// </summary>
    public class UmsOnlinePayResCode
    {
        //---------------智慧平台返回码开始
        /// <summary>
        /// 交易成功
        /// </summary>
        public const string SUCCESS = "0000";

        /// <summary>
        /// 交易成功
        /// </summary>
        public const string SUCCESS2 = "00";

        /// <summary>
        /// Marks a request still in progress; ToSystemCode maps it to 1 like any failure, and only
        /// GetMessage distinguishes it.
        /// </summary>
        public const string Doing = "09";

        /// <summary>
        /// Three characters long, unlike the two-character card codes; GetMessage gives it its own
        /// undefined-error text.
        /// </summary>
        public const string ERROR = "999";

        //---------------智慧平台返回码结束

        /// <summary>
        /// 转化为系统内部的代码
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public static int ToSystemCode(string code)
        {
            // Starts at failure, so any code not listed below, including null, an empty string or
            // Doing, yields 1.
            int scode = 1;
            switch (code)
            {
                //------------------卡方返回开始
                case SUCCESS:
                // Both the four-digit and the two-digit success forms count: "0000" and "00" give
                // 0, while "000" or "0" give 1.
                case SUCCESS2:
                    scode = 0;
                    break;
                //------------------卡方返回结束
            }
            // Only 0 or 1 is ever returned.
            return scode;
        }

        /// <summary>
        /// 获取FRPMS-IC失败消息描述
        /// </summary>
        /// <param name="code">响应码</param>
        /// <returns></returns>
        public static string GetMessage(string code)
        {
            // Default text for any unlisted code; a null code matches no case in a C# string
            // switch and also ends up with this text.
            string message = "未知";

            // Matching is exact and case-sensitive, so "a0" falls to the default while "A0" is
            // found; codes are not trimmed, so " 05" is unknown too.
            switch (code)
            {
                //------------------卡方返回开始
                case SUCCESS:
                // Both success forms share one message, matching the pair that ToSystemCode treats
                // as success.
                case SUCCESS2:
                    message = "正常";
                    break;
                case "01":
                    message = "查发卡方";
                    break;
                case "02":
                    message = "查发卡方的特殊条件";
                    break;
                case "03":
                    message = "无效商户";
                    break;
                case "04":
                    message = "没收卡";
                    break;
                case "05":
                    message = "不予承兑";
                    break;
                case "06":
                    message = "出错";
                    break;
                case "07":
                    // Several texts, this one included, end in a space that is returned as part of
                    // the message, so code comparing message strings must allow for it.
                    message = "特殊条件下没收卡 ";
                    break;
                // Uses the Doing constant, so changing that constant moves this message with it.
                case Doing:
                    message = "请求正在处理中 ";
                    break;
                case "12":
                    message = "无效交易";
                    break;
                case "13":
                    message = "无效金额";
                    break;
                case "14":
                    message = "无效卡号（无此账号）";
                    break;
                case "15":
                    message = "无此发卡方";
                    break;
                case "17":
                    message = "拒绝但不没收卡";
                    break;
                case "19":
                    message = "重新送入交易";
                    break;
                case "20":
                    message = "无效响应";
                    break;
                case "21":
                    message = "不能采取行动";
                    break;
                case "22":
                    message = "故障怀疑";
                    break;
                case "23":
                    message = "不可接受的交易费";
                    break;
                case "25":
                    message = "找不到原始交易";
                    break;
                case "30":
                    message = "格式错误 ";
                    break;
                case "31":
                    message = "交换中心不支持的银行";
                    break;
                // Codes 33 and 54 return the same text, as do 34 and 59, and 36 and 62, so a
                // message cannot be mapped back to a single code.
                case "33":
                    message = "过期的卡";
                    break;
                case "34":
                    message = "有作弊嫌疑";
                    break;
                case "35":
                    message = "受卡方与代理方联系（没收卡）";
                    break;
                case "36":
                    message = "受限制的卡";
                    break;
                case "37":
                    message = "受卡方电话通知代理方安全部门";
                    break;
                case "38":
                    message = "超过允许的 PIN 试输入";
                    break;
                case "39":
                    message = "无贷记账户";
                    break;
                case "40":
                    message = "请求的功能尚不支持";
                    break;
                case "41":
                    message = "挂失卡";
                    break;
                case "42":
                    message = "无此账户";
                    break;
                case "43":
                    message = "被窃卡";
                    break;
                case "44":
                    message = "无此投资账户";
                    break;
                case "51":
                    message = "资金不足";
                    break;
                case "52":
                    message = "无此支票账户";
                    break;
                case "53":
                    message = "无此储蓄卡账户 ";
                    break;
                case "54":
                    message = "过期的卡";
                    break;
                case "55":
                    message = "不正确的 PIN";
                    break;
                case "56":
                    message = "无此卡记录";
                    break;
                case "57":
                    message = "不允许持卡人进行的交易 ";
                    break;
                case "58":
                    message = "不允许终端进行的交易";
                    break;
                case "59":
                    message = "有作弊嫌疑";
                    break;
                case "60":
                    message = "受卡方与代理方联系（不没收卡） ";
                    break;
                case "61":
                    message = "超出金额限制 ";
                    break;
                case "62":
                    message = "受限制的卡";
                    break;
                case "63":
                    message = "侵犯安全";
                    break;
                case "64":
                    message = "原始金额错误 ";
                    break;
                case "65":
                    message = "超交易次数 ";
                    break;
                case "66":
                    message = "受卡方通知受理方安全部门";
                    break;
                case "67":
                    message = "强行受理（要求在自动会员机上没收此卡）";
                    break;
                case "68":
                    message = "接收的响应超时";
                    break;
                case "75":
                    message = "允许的输入 PIN 次数超限";
                    break;
                case "76":
                    message = "无效账户";
                    break;
                case "77":
                    message = "此卡需密码";
                    break;
                case "78":
                    message = "无效终端";
                    break;
                case "90":
                    message = "正在日终处理（系统终止一天的活动，开始第二天的活动，交易在几分钟后可再次发送）";
                    break;
                case "91":
                    message = "发卡方不能操作";
                    break;
                case "92":
                    message = "金融机构或中间网络设施找不到或无法达到";
                    break;
                case "93":
                    message = "交易违法、不能完成";
                    break;
                case "94":
                    message = "重复交易";
                    break;
                case "95":
                    message = "核对差错";
                    break;
                case "96":
                    message = "交换中心系统异常、失效 ";
                    break;
                case "97":
                    message = "无此终端";
                    break;
                case "98":
                    message = "交换中心收不到发卡方应答";
                    break;
                case "99":
                    message = "PIN 格式错 ";
                    break;
                case "A0":
                    message = "MAC 鉴别失败";
                    break;
                case "A2":
                    message = "交换中心转发了原交易请求，但未收到发卡方应答时，交换中心直接向受理方应答为有缺陷的成功交易";
                    break;
                case "BF":
                    message = "深银联支付号/授权码与银行卡号不匹配";
                    break;
                // XX is alphabetic like A0, A2 and BF; all four are compared as exact strings.
                case "XX":
                    message = "超时已冲正";
                    break;
                // Uses the ERROR constant, so the message follows any change to that value.
                case ERROR:
                    message = "未定义错误";
                    break;
            }
            // Never null: either the matched text or the unknown default.
            return message;
        }
    }
}
