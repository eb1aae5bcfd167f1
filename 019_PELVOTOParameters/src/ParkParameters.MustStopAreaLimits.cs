/*
 * Exposes park settings as boolean properties, each backed by a string flag on Params, so callers
 * work with bool while the stored value stays "1" or "0".
 */
using System.ComponentModel.DataAnnotations;

namespace PELVOTO.Parameters
{
    public partial class ParkParameters
    {
        /// <summary>
        /// Only the exact string "1" reads as true; null, empty or any other stored text reads as
        /// false, while setting always writes "1" or "0".
        /// </summary>
        [Display(Name = "每月重置储值卡金额")]
        public bool ResetValueCardAmountMonthly { get => Params.ResetValueCardAmountMonthly == "1"; set => Params.ResetValueCardAmountMonthly = value ? "1" : "0"; }

        [Display(Name = "启用月卡必停区域限制时长")]
        public bool UseBTlimitDuration { get => Params.UseBTlimitDuration == "1"; set => Params.UseBTlimitDuration = value ? "1" : "0"; }
        
        [Display(Name = "仅限制时长内的停车免费")]
        public bool BTReduceDuration { get => Params.BTReduceDuration == "1"; set => Params.BTReduceDuration = value ? "1" : "0"; }

        [Display(Name = "删除已续费月卡")]
        public bool DelMonthCardInfo { get => Params.DelMonthCardInfo == "1"; set => Params.DelMonthCardInfo = value ? "1" : "0"; }

        [Display(Name = "停车时长超过免费时间才开始计费")]
        public bool OverFreeStartCharge { get => Params.OverFreeStartCharge == "1"; set => Params.OverFreeStartCharge = value ? "1" : "0"; }

        /// <summary>
        /// As above, setting false writes "0" and does not clear the stored flag.
        /// </summary>
        [Display(Name = "月卡车牌不允许重复入场")]
        public bool MonthPlateNotRein { get => Params.MonthPlateNotRein == "1"; set => Params.MonthPlateNotRein = value ? "1" : "0"; }
    }
}
