using Newtonsoft.Json;
using System.Security.Cryptography;

namespace tordenia.os.Custom.CaldaFen
{
    public class EnumTypes
    {
        /// <summary>
        /// Response status: 1 means success, -1 means failure.
        /// </summary>
        public enum RspIntType
        {
            Success = 1,
            Fail = -1
        }
        /// <summary>
        /// 折扣时间计量单位
        /// </summary>
        public enum DiscountTimeUnit
        {
            /// <summary>
            /// 分钟
            /// </summary>
            Minute = 60
        }

        /// <summary>
        /// 免费车辆类型
        /// </summary>
        public enum FreeCarType
        {
            /// <summary>
            /// 计费车辆
            /// </summary>
            ChargeCar = 0,
            /// <summary>
            /// 免费车辆
            /// </summary>
            FreeCar = 1,
        }

        /// <summary>
        /// 赠送时间类型
        /// </summary>
        public enum PresentType
        {
            /// <summary>
            /// 无赠送
            /// </summary>
            UnPresent = 0,
            /// <summary>
            /// 赠送
            /// </summary>
            Present = 1,
        }

        /// <summary>
        /// 月份折扣方式
        /// </summary>
        public enum MonthlyFeeType
        {
            /// <summary>
            /// F:月份减免费用
            /// </summary>
            FMonthly = 0,

            /// <summary>
            /// 月份减免小时数
            /// </summary>
            Monthly = 1,
        }

        /// <summary>
        /// 月份折扣单位
        /// </summary>
        public enum MonthlyFeeUnit
        {
            /// <summary>
            /// 分
            /// </summary>
            Fen = 100,
        }
    }
    /// <summary>
    /// 优惠券支付参数
    /// </summary>
    public class DiscountPayRequest
    {
        /// <summary>
        ///签名
        /// </summary>
        public string token { get; set; }

        /// <summary>
        ///车牌号
        /// </summary>
        public string plate { get; set; }

        /// <summary>
        /// 时间戳
        /// </summary>
        public ulong timestamp { get; set; }

        /// <summary>
        ///优惠的时长，单位为秒
        /// </summary>
        public uint duration { get; set; }

        /// <summary>
        ///优惠的金额，单位为分
        /// </summary>
        public uint fee { get; set; }
    }
}
