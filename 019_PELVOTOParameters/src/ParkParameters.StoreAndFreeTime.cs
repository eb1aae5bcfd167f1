/*
 * Exposes the "Parking" group of a dynamic settings object as typed properties: each stored value
 * is text, parsed into an int or read as a "1"/"0" flag, and written back as text. Save and
 * UpdateTariffMenu pass straight through to that object.
 */
using System.ComponentModel.DataAnnotations;
using System.Configuration;

namespace PELVOTO.Parameters
{
    public partial class ParkParameters
    {
        [Display(Name = "识别一次无牌车允许扫码XX次")]
        public int UnlicensedScanCodeTotal
        {
            // int.Parse throws if the stored text is not a whole number, for example an empty
            // value.
            get { return int.Parse(Params.UnlicensedScanCodeTotal); }
            set { Params.UnlicensedScanCodeTotal = value.ToString(); }
        }
        /// <summary>
        /// Because Params is dynamic, its member names are resolved only at run time, so a
        /// misspelled setting name fails when it is used.
        /// </summary>
        protected dynamic Params { get; private set; }
        private string _conn = ConfigurationManager.AppSettings["DBConnection"];

        public ParkParameters()
        {
            Params = new SysParameters("Parking");
        }

        /// <summary>
        /// 保存修改
        /// </summary>
        /// <returns></returns>
        public bool Save()
        {
            return Params.Save();
        }

        public void UpdateTariffMenu(bool isSeg)
        {
            Params.UpdateTariffMenu(isSeg);
        }

        [Display(Name = "免费离场时间")]
        public int FreeLeaveMinute
        {
            get { return int.Parse(Params.FreeLeaveMinute); }
            set { Params.FreeLeaveMinute = value.ToString(); }
        }
        [Display(Name="免费时间")]
        public int FreeMinutes
        {
            get { return int.Parse(Params.FreeMinutes); }
            set { Params.FreeMinutes = value.ToString(); }
        }

        [Display(Name = "是否启用节假日")]
        public bool EnableHoliday
        {
            // Only the exact text "1" reads as enabled, so a stored "true" reads as false.
            get { return Params.HolidayOpen == "1"; }
            set { Params.HolidayOpen = value ? "1" : "0"; }
        }

        [Display(Name = "是否启用周末")]
        public bool EnableWeekend
        {
            get { return Params.WeekEndOpen == "1"; }
            set { Params.WeekEndOpen = value ? "1" : "0"; }
        }
    }
}
