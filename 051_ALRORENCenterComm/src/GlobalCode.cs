using ALROREN.Center.Comm.Packets;

namespace ALROREN.Center.Comm
{
    /// <summary>
    /// 全局返回码
    /// </summary>
    public sealed class GlobalCode
    {

        /// <summary>
        /// 成功
        /// </summary>
        public const int Success = 0;

        /// <summary>
        /// 缺失参数
        /// </summary>
        public const int MISSING_PARAM = 621;
        /// <summary>
        /// 无效的发证时间
        /// </summary>
        public const int INVALID_ISSUE_DATE = 622;
        /// <summary>
        /// 无效的生效时间
        /// </summary>
        public const int INVALID_START_DATE = 623;
        /// <summary>
        /// 无效的到期时间
        /// </summary>
        public const int INVALID_EXPIRY_DATE = 624;

        /// <summary>
        /// 不是停车场卡
        /// </summary>
        public const int NOT_PARK = 700;
        /// <summary>
        /// 对物业卡发送只支持停车场
        /// </summary>
        public const int LP_CARD_ONLY_SUPPORT_PARK = 701;


        /// <summary>
        /// 非参与电子合同
        /// </summary>
        public const int NOT_SUPPORT_ELEV = 800;

        /// <summary>
        /// 820 is used when the SMS send fails and 821 when its reply cannot be parsed.
        /// </summary>
        public const int SMS_SEND_FAILED = 820;

        public const int SMS_RESPONSE_PARSE_FAILED = 821;


        /// <summary>
        /// The 830 range is for orders. 831 covers trades already cancelled or refunded.
        /// </summary>
        public const int NotExistOrder = 830;     //不存在订单

        public const int NOT_SUPPORT_REFUND = 831;      //交易已取消或已退款


    }
}
