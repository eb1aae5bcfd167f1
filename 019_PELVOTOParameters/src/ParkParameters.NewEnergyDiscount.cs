/*
 * Exposes park settings that are held as strings on Params as typed int and bool properties, so
 * callers work with numbers and flags while Params keeps text. Each getter converts the stored
 * string on every read, and each setter writes the converted text back at once; nothing is cached
 * in between.
 */
using System.ComponentModel.DataAnnotations;
using TordeNia;

namespace PELVOTO.Parameters
{
    public partial class ParkParameters
    {
        /// <summary>
        /// 新能源车入场当天共有XX次
        /// </summary>
        [Display(Name = "新能源车入场当天共有XX次")]
        public int NewEnergyDiscountTotal
        {
            get
            {
                // int.Parse throws if the stored text is null, empty or not a whole number, so a
                // missing setting shows up as an exception on read rather than as a default.
                return int.Parse(Params.NewEnergyDiscountTotal);
            }
            set
            {
                // The value round-trips: setting 30 stores "30", which the getter parses back to
                // 30.
                Params.NewEnergyDiscountTotal = value.ToString();
            }

        }

        /// <summary>
        /// 每次YY分钟的免费停车时长
        /// </summary>
        [Display(Name = "每次YY分钟的免费停车时长")]
        public int NewEnergyDiscountDuration
        {
            get
            {
                return int.Parse(Params.NewEnergyDiscountDuration);
            }
            set
            {
                Params.NewEnergyDiscountDuration = value.ToString();
            }
        }

        /// <summary>
        /// 返车牌入场时间超过XX小时未出场时自动清理出场
        /// </summary>
        [Display(Name = "返车牌入场时间超过XX小时未出场时自动清理出场")]
        public int AutoClearRetraceCarOverTime
        {
            get
            {
                // Reads follow the same parse rule as the other int settings, so bad stored text
                // throws here too.
                return int.Parse(Params.AutoClearRetraceCarOverTime);
            }
            set
            {
                Params.AutoClearRetraceCarOverTime = value.ToString();
            }
        }

        /// <summary>
        /// 折扣时间后使用收费表
        /// </summary>
        [Display(Name = "折扣时间后使用收费表")]
        public int DeductedTariff
        {
            get
            {
                return int.Parse(Params.DeductedTariff);
            }
            set
            {
                Params.DeductedTariff = value.ToString();
            }
        }

        /// <summary>
        /// 折扣时间后不再给免费停车时长 开关
        /// </summary>
        [Display(Name = "折扣时间后不再给免费停车时长")]
        public bool NoFreeTime
        {
            set
            {
                // Flags are written as "1" or "0"; the getter below treats only "1" as true.
                Params.NoFreeTime = value ? "1" : "0";
            }
            get
            {
                // Any other stored text, including null or "true", reads as false, so this getter
                // never throws.
                return Params.NoFreeTime == "1";
            }
        }

        /// <summary>
        /// 进出控制显示月卡车的用户编号和姓名
        /// </summary>
        [Display(Name = "进出控制显示月卡车的用户编号和姓名")]
        public bool HintUserInfo
        {
            set
            {
                // This flag uses the same "1"/"0" encoding as NoFreeTime, so both read back the
                // same way.
                Params.HintUserInfo = value ? "1" : "0";
            }
            get
            {
                return Params.HintUserInfo == "1";
            }
        }
    }
}
