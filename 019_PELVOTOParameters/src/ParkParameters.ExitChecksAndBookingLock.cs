/*
 * Exposes six parking-rule switches as bool properties labelled for a UI, each backed by a string
 * member of Params. Getters treat only "1" as on, and setters write back only "1" or "0", so
 * saving through these properties normalises any other stored value.
 */
using System.ComponentModel.DataAnnotations;

namespace PELVOTO.Parameters
{
    public partial class ParkParameters
    {
        /// <summary>
        /// The Display name gives the Chinese label a UI shows for this switch.
        /// </summary>
        [Display(Name = "储值卡车不在储值卡车道出场时不能使用储值卡计费")]
        public bool UseRechargeChannelExit
        {
            get
            {
                // Only the exact string "1" reads as true; "0", "true", null or any other text
                // gives false.
                return Params.UseRechargeChannelExit == "1";
            }
            set
            {
                // Stores "0" rather than clearing the value, so reading back after setting false
                // yields false.
                Params.UseRechargeChannelExit = value ? "1" : "0";
            }
        }
        [Display(Name = "剩余车位数可以显示负数")]
        public bool NegativeLeftParking
        {
            get
            {
                return Params.NegativeLeftParking == "1";
            }
            set
            {
                Params.NegativeLeftParking = value ? "1" : "0";
            }
        }
        [Display(Name = "进出场时使用全车牌比对")]
        public bool AllPlateComparison
        {
            get
            {
                return Params.AllPlateComparison == "1";
            }
            set
            {
                Params.AllPlateComparison = value ? "1" : "0";
            }
        }
        [Display(Name = "月卡车出场未找到入场记录时不开闸")]
        public bool NoEntryNotOpen
        {
            get
            {
                return Params.NoEntryNotOpen == "1";
            }
            set
            {
                Params.NoEntryNotOpen = value ? "1" : "0";
            }
        }
        [Display(Name = "预约车进场自动锁车")]
        public bool BookingInAutoLock
        {
            get
            {
                return Params.BookingInAutoLock == "1";
            }
            set
            {
                Params.BookingInAutoLock = value ? "1" : "0";
            }
        }
        [Display(Name = "预约车辆允许一天内多次预约")]
        public bool AllowMultBookingsEveryDay
        {
            get
            {
                // Uses the same mapping: setting true then false leaves "0" stored.
                return Params.AllowMultBookingsEveryDay == "1";
            }
            set
            {
                Params.AllowMultBookingsEveryDay = value ? "1" : "0";
            }
        }     
    }
}
