/*
 * Holds the string codes that name the target systems of POS C2B payments and maps a code to its
 * Chinese display name. GetMessage compares the given code against each constant in a switch and
 * returns the matching name, or "未知" when nothing matches.
 */
namespace tordenia.UmsService.PosC2B
{
    /// <summary>
    /// POS-C2B目标系统类
    /// </summary>
    public class PosC2BTargetSys
    {
        /// <summary>
        /// 支付宝1.0协议
        /// </summary>
        public const string Alipay1 = "Alipay 1.0";

        /// <summary>
        /// 支付宝2.0协议
        /// </summary>
        public const string Alipay2 = "Alipay 2.0";

        /// <summary>
        /// 微信
        /// </summary>
        public const string WXPay = "WXPay";

        /// <summary>
        /// 壹钱包
        /// </summary>
        public const string YQB = "YQB";

        /// <summary>
        /// 全民付远程快捷
        /// </summary>
        public const string QMF = "QMF";

        /// <summary>
        /// 银联钱包
        /// </summary>
        public const string UnionPay = "UnionPay";

        /// <summary>
        /// 百度钱包
        /// </summary>
        public const string BaiDu = "BaiDu";

        /// <summary>
        /// 京东钱包
        /// </summary>
        public const string JD = "JD";

        /// <summary>
        /// 顺丰顺手付
        /// </summary>
        public const string SF = "SF";

        /// <summary>
        /// 交通银行
        /// </summary>
        public const string COMM = "COMM";

        /// <summary>
        /// 翼支付
        /// </summary>
        public const string BestPay = "BestPay";

        /// <summary>
        /// 银联全渠道立码付
        /// </summary>
        public const string ACP = "ACP";

        /// <summary>
        /// 银商网付平台账单模块
        /// </summary>
        public const string NetPayBills = "NetPayBills";

        /// <summary>
        /// 银商网付平台网关模块
        /// </summary>
        public const string NetPayGtwy = "NetPayGtwy";

        /// <summary>
        /// POS通插件WEB版
        /// </summary>
        public const string QmfWebPay = "QmfWebPay";

        /// <summary>
        /// Matching is exact and case-sensitive. "WXPay" gives "微信", but "wxpay", an empty string
        /// or null fall through every case and return "未知". A new constant needs its own case here,
        /// or it will show as unknown.
        /// </summary>
        public static string GetMessage(string code)
        {
            string msg = "未知";
            switch (code)
            {
                // The Alipay codes contain a space and a version, so "Alipay 2.0" must be passed
                // exactly, with the space, to match.
                case Alipay1 :
                    msg = "支付宝1.0协议";
                    break;
                case Alipay2:
                    msg = "支付宝2.0协议";
                    break;
                case WXPay:
                    msg = "微信";
                    break;
                case YQB:
                    msg = "壹钱包";
                    break;
                case QMF:
                    msg = "全民付远程快捷";
                    break;
                case UnionPay:
                    msg = "银联钱包";
                    break;
                case BaiDu:
                    msg = "百度钱包";
                    break;
                case JD:
                    msg = "京东钱包";
                    break;
                case SF:
                    msg = "顺丰顺手付";
                    break;
                case COMM:
                    msg = "交通银行";
                    break;
                case BestPay:
                    msg = "翼支付";
                    break;
                case ACP:
                    msg = "银联全渠道立码付";
                    break;
                case NetPayBills:
                    msg = "银商网付平台账单模块";
                    break;
                case NetPayGtwy:
                    msg = "银商网付平台网关模块";
                    break;
                case QmfWebPay:
                    msg = "POS通插件WEB版";
                    break;
            }
            return msg;
        }
    }
}
