/*
 * Exposes the string-valued settings held in the inherited SysParams object as typed properties,
 * with each Display attribute giving the label for its setting. Integer settings are parsed with
 * int.Parse on every read and written back with ToString. On/off settings read as true only for
 * the text "1" and are written as "1" or "0". No value is cached, so each get and set goes
 * straight to SysParams. The Obsolete attribute has its error flag set, so any code that
 * references this type fails to compile.
 */
using System;
using PELVOTO.Parameters;
using System.ComponentModel.DataAnnotations;

namespace PELVOTO.Business.Models
{
    /// <summary>
    /// 月卡参数信息
    /// </summary>
    [Obsolete("废弃的类,请用CA.AB.Parameters.ParkingParameters",true)]
    public class MonthCardParams: ParamsBase
    {
        /// <summary>
        /// Leaves SysParams as the base class sets it; every accessor below dereferences SysParams,
        /// so it must be non-null before any property is read or written.
        /// </summary>
        public MonthCardParams()
        { }
        /// <summary>
        /// Hands the given parameters to the base constructor, and the accessors then read and
        /// write through the resulting SysParams.
        /// </summary>
        public MonthCardParams(ParamsBase param) : base(param) { }
        /// <summary>
        /// 月卡缴费优惠模式
        /// </summary>
        [Display(Name = "月卡缴费优惠模式")]
        public int PreferentialType
        {
            get
            {
                // int.Parse throws when the stored text is null, empty, non-numeric or outside the
                // Int32 range; for example "2" yields 2, while "" throws FormatException.
                return int.Parse(this.SysParams.PreferentialType);
            }
            set
            {
                // Stores the number as text so the getter can parse it back; for example 3 is
                // stored as "3".
                this.SysParams.PreferentialType = value.ToString();
            }
        }
        /// <summary>
        /// 卡押金
        /// </summary>
        [Display(Name = "卡押金")]
        public bool CardForegift
        {
            get
            {
                // Only the exact text "1" counts as true; "0", "true", "" and null all read as
                // false, so a missing value never throws here.
                return this.SysParams.CardForegift == "1";
            }
            set
            {
                // Always writes "1" or "0", so a stored "true" reads as false but becomes "1" once
                // true is written back.
                this.SysParams.CardForegift = value? "1" : "0";
            }
        }

        /// <summary>
        /// 卡片启用时自动延时
        /// </summary>
        [Display(Name = "卡片启用时自动延时")]
        public bool ResumeExtend
        {
            get
            {
                // Uses the same "1"-means-true rule as CardForegift, so a missing value reads as
                // false.
                return this.SysParams.ResumeExtend == "1";
            }
            set
            {
                this.SysParams.ResumeExtend = value ? "1" : "0";
            }
        }
        /// <summary>
        /// 停用整点自动下传卡号
        /// </summary>
        [Display(Name = "停用整点自动下传卡号")]
        public bool DisableAutoDown
        {
            get
            {
                return this.SysParams.DisableAutoDown == "1";
            }
            set
            {
                this.SysParams.DisableAutoDown = value ? "1" : "0";
            }
        }
        /// <summary>
        /// 启用时限卡
        /// </summary>
        [Display(Name = "启用时限卡")]
        public bool UseTimeLtd
        {
            get
            {
                return this.SysParams.UseTimeLtd == "1";
            }
            set
            {
                this.SysParams.UseTimeLtd = value ? "1" : "0";
            }
        }
        /// <summary>
        /// 月卡重复进场
        /// </summary>
        [Display(Name = "月卡重复进场")]
        public bool MonthIteration
        {
            get
            {
                // As with the other switches, case and spacing matter: " 1" reads as false.
                return this.SysParams.MonthIteration == "1";
            }
            set
            {
                this.SysParams.MonthIteration = value ? "1" : "0";
            }
        }
        /// <summary>
        /// 仅用做计数
        /// </summary>
        [Display(Name = "仅用做计数")]
        public bool OnlyJS
        {
            get
            {
                return this.SysParams.OnlyJS == "1";
            }
            set
            {
                this.SysParams.OnlyJS = value ? "1" : "0";
            }
        }
        /// <summary>
        /// 月卡保留车位
        /// </summary>
        [Display(Name = "月卡保留车位")]
        public bool MonthReserve
        {
            get
            {
                return this.SysParams.MonthReserve == "1";
            }
            set
            {
                this.SysParams.MonthReserve = value ? "1" : "0";
            }
        }
        /// <summary>
        /// 过期卡允许入场
        /// </summary>
        [Display(Name = "过期卡允许入场")]
        public bool ExpiryCardOut
        {
            get
            {
                // Only "1" is true here as well, so an empty or null stored value reads as false
                // rather than failing.
                return this.SysParams.ExpiryCardOut == "1";
            }
            set
            {
                this.SysParams.ExpiryCardOut = value ? "1" : "0";
            }
        }
        /// <summary>
        /// 月卡将到期提示
        /// </summary>
        [Display(Name = "月卡将到期提示")]
        public int MonthExpiryTipDay
        {
            get
            {
                // Unlike the switches, an empty or missing value throws here instead of
                // defaulting, so reading this property needs the stored text to hold a whole
                // number.
                return int.Parse(this.SysParams.MonthExpiryTipDay);
            }
            set
            {
                this.SysParams.MonthExpiryTipDay = value.ToString();
            }
        }
        /// <summary>
        /// 月卡过期延长天数
        /// </summary>
        [Display(Name = "月卡过期延长天数")]
        public int MExtendDays
        {
            get
            {
                return int.Parse(this.SysParams.MExtendDays);
            }
            set
            {
                this.SysParams.MExtendDays = value.ToString();
            }
        }
        /// <summary>
        /// 月卡缴费时保留小数位数
        /// </summary>
        [Display(Name = "月卡缴费时保留小数位数")]
        public int DecimalPlacesOnMonthCharge
        {
            get
            {
                // The stored count must be whole digits; "2" yields 2, but "2.0" throws
                // FormatException.
                return int.Parse(this.SysParams.DecimalPlacesOnMonthCharge);
            }
            set
            {
                this.SysParams.DecimalPlacesOnMonthCharge = value.ToString();
            }
        }
        /// <summary>
        /// 月卡线上延期最大缴费月数
        /// </summary>
        [Display(Name = "月卡线上延期最大缴费月数")]
        public int MCardExtensionMaxMonths
        {
            get
            {
                // Parsed on each read, so a value changed in SysParams shows up on the next get.
                return int.Parse(this.SysParams.MCardExtensionMaxMonths);
            }
            set
            {
                this.SysParams.MCardExtensionMaxMonths = value.ToString();
            }
        }
        /// <summary>
        /// 月卡过期X天后限制线上延期
        /// </summary>
        [Display(Name = "月卡过期X天后限制线上延期")]
        public int RestrictDaysToMCardExpiration
        {
            get
            {
                // A value beyond Int32 range, such as "3000000000", throws OverflowException
                // instead of being clamped.
                return int.Parse(this.SysParams.RestrictDaysToMCardExpiration);
            }
            set
            {
                this.SysParams.RestrictDaysToMCardExpiration = value.ToString();
            }
        }
        /// <summary>
        /// 月卡有效期不得大于当前X个自然日
        /// </summary>
        [Display(Name = "月卡有效期不得大于当前X个自然日")]
        public int MaxNaturalDaysForMonthCardExtension
        {
            get
            {
                return int.Parse(this.SysParams.MaxNaturalDaysForMonthCardExtension);
            }
            set
            {
                this.SysParams.MaxNaturalDaysForMonthCardExtension = value.ToString();
            }
        }
        /// <summary>
        /// 进出权限模式
        /// </summary>
        [Display(Name = "进出权限模式")]
        public int IOGrantMode
        {
            get
            {
                // The mode is kept as a plain integer, and no check limits which values are
                // accepted on write.
                return int.Parse(this.SysParams.IOGrantMode);
            }
            set
            {
                this.SysParams.IOGrantMode = value.ToString();
            }
        }
        /// <summary>
        /// 银行卡入场最少余额
        /// </summary>
        [Display(Name = "银行卡入场最少余额")]
        public int LeastMoney
        {
            get
            {
                // Parsed as an integer, so a stored amount with a fraction such as "10.5" throws
                // FormatException.
                return int.Parse(this.SysParams.LeastMoney);
            }
            set
            {
                this.SysParams.LeastMoney = value.ToString();
            }
        }
        /// <summary>
        /// 满位可取时租卡数
        /// </summary>
        [Display(Name = "满位可取时租卡数")]
        public int EntersOnFull
        {
            get
            {
                return int.Parse(this.SysParams.EntersOnFull);
            }
            set
            {
                this.SysParams.EntersOnFull = value.ToString();
            }
        }
        /// <summary>
        /// 进出最小间隔
        /// </summary>
        [Display(Name = "进出最小间隔")]
        public int InOutInterval
        {
            get
            {
                // Stored text such as "30" yields 30; non-numeric text throws.
                return int.Parse(this.SysParams.InOutInterval);
            } 
            set
            {
                // Any int is accepted, including negative values, since the setter does no range
                // check.
                this.SysParams.InOutInterval = value.ToString();
            }
        }
    }
}
