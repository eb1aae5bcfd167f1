using System;

namespace PELVOTO.Charge
{
    /// <summary>
    /// 计费配置
    /// </summary>
    public class CalculateContext
    {
        /// <summary>
        /// 是否分周末计费
        /// </summary>
        public bool EnableWeekend { get; set; }
        /// <summary>
        /// 是否分节假日
        /// </summary>
        public bool EnableHodiday { get; set; }
        /// <summary>
        /// 免费时长
        /// </summary>
        public TimeSpan FreeTimeSpan { get; set; }
        /// <summary>
        /// 免费离开时长
        /// </summary>
        public TimeSpan FreeLeaveSpan { get; set; }
        /// <summary>
        /// 月卡延时时长
        /// </summary>
        public TimeSpan MCardDelayTimeSpan { get; set; }
        /// <summary>
        /// 路径比例
        /// </summary>
        public decimal Ratio { get; set; }
        /// <summary>
        /// 时卡重复支付类型
        /// </summary>
        public HCardRepeatPayType HCardRepeatPayType { get; set; }
        /// <summary>
        /// 月票免费类型
        /// </summary>
        public SCardRepeatPayType SCardRepeatPayType { get; set; }
        /// <summary>
        /// 月卡到期失效
        /// </summary>
        public bool MCardExpireInvalid { get; set; }
        /// <summary>
        /// 是否支持跨车场计价
        /// </summary>
        public bool ThroughAreaCalcEnabled { get; set; }
        /// <summary>
        /// 是否使用叠加计费
        /// </summary>
        public TariffComputeType TariffComputeType { get; set; }
        /// <summary>
        /// 默认车型
        /// </summary>
        public int DefaultCarType { get; set; }

        /// <summary>
        /// 构造
        /// </summary>
        public CalculateContext()
        {
            // Ratio defaults to 1 so an unset value leaves amounts unscaled; all other settings
            // start at their type defaults.
            this.Ratio = 1;
        }
    }
}
