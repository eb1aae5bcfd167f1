/*
 * Presents six parking card options as bool properties backed by string fields on Params, where
 * "1" reads as true and anything else as false. Each setter writes "1" or "0" straight into
 * Params, and the Display names label the options.
 */
using System.ComponentModel.DataAnnotations;

namespace PELVOTO.Parameters
{
    public partial class ParkParameters
    {

        [Display(Name = "卡片启用时自动延时")]
        public bool ResumeExtend
        {
            // Only the exact string "1" counts as on, so null, empty, "0" or "true" all read as
            // false.
            get { return Params.ResumeExtend=="1"; }
            // Setting stores only "1" or "0", so a later get returns the value just set.
            set { Params.ResumeExtend = value ? "1" : "0"; }
        }
        [Display(Name = "停用整点自动下传卡号")]
        public bool DisableAutoDown
        {
            get { return Params.DisableAutoDown=="1"; }
            set { Params.DisableAutoDown = value?"1":"0"; }
        }

        [Display(Name = "启用时限卡")]
        public bool UseTimeLtd
        {
            get { return Params.UseTimeLtd == "1"; }
            set { Params.UseTimeLtd = value ? "1" : "0"; }
        }
        [Display(Name = "月卡重复进场")]
        public bool MonthIteration
        {
            get { return Params.MonthIteration == "1"; }
            set { Params.MonthIteration = value ? "1" : "0"; }
        }

        [Display(Name = "月卡保留车位")]
        public bool MonthReserve
        {
            get { return Params.MonthReserve == "1"; }
            set { Params.MonthReserve = value ? "1" : "0"; }
        }
        [Display(Name = "储值卡保留车位")]
        public bool IOStorageCardReserve
        {
            get { return Params.IOStorageCardReserve == "1"; }
            set { Params.IOStorageCardReserve = value ? "1" : "0"; }
        }
    }
}
