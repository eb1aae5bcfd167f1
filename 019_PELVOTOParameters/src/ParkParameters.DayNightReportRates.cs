/*
 * Presents text entries on Params as typed settings: two hourly rates are parsed as decimals on
 * every read, and four flags treat only "1" as true; nothing is cached, so each get re-reads
 * Params.
 */
using TordeNia.Common;
using System.ComponentModel.DataAnnotations;

namespace PELVOTO.Parameters
{
    public partial class ParkParameters
    {
        [Display(Name = "收费汇总报表白天收费 元/小时")]
        public decimal JYDayChargePerHour
        {
            // decimal.Parse throws on empty, null or non-numeric text; both it and ToString use
            // the current culture, so a stored "2.5" reads back only where "." is the decimal
            // separator.
            get { return decimal.Parse(Params.JYDayChargePerHour); }
            set { Params.JYDayChargePerHour = value.ToString(); }
        }

        [Display(Name = "收费汇总报表晚上收费 元/小时")]
        public decimal JYNightChargePerHour
        {
            get { return decimal.Parse(Params.JYNightChargePerHour); }
            set { Params.JYNightChargePerHour = value.ToString(); }
        }

        [Display(Name = "识别到月卡车牌开闸")]
        public bool MonthRecogniseInOut
        {
            // Only the exact text "1" is true, so "0", "true" or null all read as false, and
            // setting always writes back "1" or "0".
            get { return Params.MonthRecogniseInOut == "1"; }
            set { Params.MonthRecogniseInOut = value ? "1" : "0"; }
        }

        [Display(Name = "月卡缴费必须结清临停费用")]
        public bool MCarChargeWithoutTempFee
        {
            get { return Params.MCarChargeWithoutTempFee == "1"; }
            set { Params.MCarChargeWithoutTempFee = value ? "1" : "0"; }
        }

        [Display(Name = "与报送系统共用识别器")]
        public bool ShareDev
        {
            get { return Params.ShareDev == "1"; }
            set { Params.ShareDev = value ? "1" : "0"; }
        }

        [Display(Name = "车牌对比忽略汉字")]
        public bool PassChinese
        {
            get { return Params.PassChinese == "1"; }
            set { Params.PassChinese = value ? "1" : "0"; }
        }
    }
}
