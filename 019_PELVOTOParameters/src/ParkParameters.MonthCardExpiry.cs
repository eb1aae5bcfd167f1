/*
 * Exposes six park settings as typed properties over string fields on Params. Four are booleans
 * stored as "1" or "0", and two are integers stored as decimal text. Getters convert on every read
 * and setters write straight back, so Params holds the only state.
 */
using System.ComponentModel.DataAnnotations;

namespace PELVOTO.Parameters
{
    public partial class ParkParameters
    {
        /// <summary>
        /// 月卡是否可以进行储值
        /// </summary>
        [Display(Name = "月卡具备储值卡功能")]
        public bool MonthHaveDeposit
        {
            get
            {
                // Only exactly "1" reads as true; "0", empty or any other text reads as false.
                return Params.MonthHaveDeposit == "1";
            }
            set
            {
                // Always writes "1" or "0", so a read-then-write turns any other stored text into
                // "0".
                Params.MonthHaveDeposit = value ? "1" : "0";
            }
        }

        /// <summary>
        /// 线上（时限卡）团体卡类型的卡，在线下是否能使用（团体卡）这类卡
        /// </summary>
        [Display(Name = "时限卡具备团体卡功能")]
        public bool TimeCardGroup
        {
            get
            {
                return Params.TimeCardGroup == "1";
            }
            set
            {
                Params.TimeCardGroup = value ? "1" : "0";
            }
        }

        /// <summary>
        /// 过期卡允许入口
        /// </summary>
        [Display(Name = "过期卡允许入场")]
        public bool ExpiryCardOut
        {
            get
            {
                return Params.ExpiryCardOut == "1";
            }
            set
            {
                Params.ExpiryCardOut = value ? "1" : "0";
            }
        }

        /// <summary>
        /// 过期卡不计费
        /// </summary>
        [Display(Name = "过期月卡不按临时卡计费")]
        public bool MOverNoCharge
        {
            get
            {
                return Params.MOverNoCharge == "1";
            }
            set
            {
                Params.MOverNoCharge = value ? "1" : "0";
            }
        }

        /// <summary>
        /// 月卡到期提示天数
        /// </summary>
        [Display(Name = "月卡将到期提示")]
        public int MonthExpiryTipDay
        {
            get
            {
                // int.Parse throws on null, empty or non-numeric text, so the stored string must
                // hold a whole number; "7" gives 7.
                return int.Parse(Params.MonthExpiryTipDay);
            }
            set
            {
                // 7 is stored as "7", which the getter parses back unchanged.
                Params.MonthExpiryTipDay = value.ToString();
            }
        }

        /// <summary>
        /// 过期月卡可延长天数
        /// </summary>
        [Display(Name = "月卡过期延长天数")]
        public int MExtendDays
        {
            get
            {
                // Same parse rule as MonthExpiryTipDay: invalid stored text throws instead of
                // defaulting.
                return int.Parse(Params.MExtendDays);
            }
            set
            {
                Params.MExtendDays = value.ToString();
            }
        }

    }
}
