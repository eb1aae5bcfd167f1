using Newtonsoft.Json;

namespace tordenia.os.Custom.CaldaFen
{
    /// <summary>
    /// Monthly-pass payment body. fee and month are uint, so negative values cannot be set, and
    /// their lower-case names are the wire keys.
    /// </summary>
    public class MonthlyPayRequest
    {
        /// <summary>
        /// 月租卡序列号
        /// </summary>
        public string serial { get; set; }

        /// <summary>
        /// 车牌
        /// </summary>
        public string plate { get; set; }

        /// <summary>
        /// 时间戳
        /// </summary>
        public string timestamp { get; set; }

        /// <summary>
        /// 价格
        /// </summary>
        public uint fee { get; set; }

        /// <summary>
        /// 月数
        /// </summary>
        public uint month { get; set; }

        /// <summary>
        /// 账单 id
        /// </summary>
        public string bill { get; set; }
    }
}
