/*
 * Exposes parking-lot settings as typed numbers over a store that keeps each value as a string.
 * Each getter parses the stored text with int.Parse, and each setter writes the number back with
 * ToString.
 */
using TordeNia.Common;
using System.ComponentModel.DataAnnotations;

namespace PELVOTO.Parameters
{
    public partial class ParkParameters
    {
        #region 停车场参数设置

        //月卡缴费时保留小数位数
        [Display(Name = "月卡缴费时保留小数位数")]
        public int DecimalPlacesOnMonthCharge
        {
            // int.Parse throws if the stored string is null, empty or not an integer. For example,
            // "2" reads back as 2.
            get { return int.Parse(Params.DecimalPlacesOnMonthCharge); }
            // Setting 2 writes "2", which the getter parses back to the same number.
            set { Params.DecimalPlacesOnMonthCharge = value.ToString(); }
        }

        //月卡线上延期最大缴费月数
        [Display(Name = "月卡线上延期最大缴费月数")]
        public int MCardExtensionMaxMonths
        {
            // Reading fails until a numeric string has been stored under this key.
            get { return int.Parse(Params.MCardExtensionMaxMonths); }
            set { Params.MCardExtensionMaxMonths = value.ToString(); }
        }

        //储值卡重置日期
        [Display(Name = "储值卡重置日期")]
        public int ValueCardResetDate
        {
            get { return int.Parse(Params.ValueCardResetDate); }
            set { Params.ValueCardResetDate = value.ToString(); }
        }

        //月卡必停，区划限制的可使用时长
        [Display(Name = "月卡必停区域限制可用时长")]
        public long BTlimitDuration
        {
            // Parsed with int.Parse even though the property is long.
            get { return int.Parse(Params.BTlimitDuration); }
            set { Params.BTlimitDuration = value.ToString(); }
        }

        //月卡过期超过X天不允许线上延期
        [Display(Name = "月卡过期X天后限制线上延期")]
        public int RestrictDaysToMCardExpiration
        {
            get { return int.Parse(Params.RestrictDaysToMCardExpiration); }
            set { Params.RestrictDaysToMCardExpiration = value.ToString(); }
        }
       
        //月卡有效期不得大于当前X个自然日
        [Display(Name = "月卡有效期不得大于当前X个自然日")]
        public int MaxNaturalDaysForMonthCardExtension
        {
            // Uses the same text round trip as the other settings, so both culture-sensitive
            // conversions must agree.
            get { return int.Parse(Params.MaxNaturalDaysForMonthCardExtension); }
            set { Params.MaxNaturalDaysForMonthCardExtension = value.ToString(); }
        }
        #endregion

    }
}
