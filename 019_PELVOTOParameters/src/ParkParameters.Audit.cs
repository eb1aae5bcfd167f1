/*
 * Exposes approval-related park settings as typed properties that read and write straight through
 * to the string fields of Params, storing each boolean flag as the text "1" or "0"; the Display
 * attributes supply the label shown for each setting.
 */
using System.Dynamic;
using System.ComponentModel.DataAnnotations;

namespace PELVOTO.Parameters
{
    public partial class ParkParameters
    {
        /// <summary>
        /// Passes the stored hint text through unchanged in both directions, with no conversion or
        /// check.
        /// </summary>
        public string FastPassLine1DisplayInfo
        {
            get
            {
                return Params.FastpassInLed1Hint;
            }
            set { Params.FastpassInLed1Hint = value; }
        }

        [Display(Name = "启用审批")]
        public bool UseAudit
        {
            // Only the exact string "1" reads as true; "0", null, an empty string or other text
            // such as "true" reads as false.
            get { return Params.UseAudit == "1"; }
            set { Params.UseAudit = value ? "1" : "0"; }
        }

        [Display(Name = "临时卡入场需检查审批")]
        public bool HourInAudit
        {
            get { return Params.HourInAudit=="1"; }
            set { Params.HourInAudit = value ? "1" : "0"; }
        }

        [Display(Name = "月卡入场需检查审批")]
        public bool MonthInAudit
        {
            get { return Params.MonthInAudit == "1"; }
            set { Params.MonthInAudit = value ? "1" : "0"; }
        }

        [Display(Name = "临时卡出场需检查审批")]
        public bool HourOutAudit
        {
            get { return Params.HourOutAudit=="1"; }
            set { Params.HourOutAudit = value ? "1" : "0"; }
        }

        [Display(Name = "月卡出场需检查审批")]
        public bool MonthOutAudit
        {
            get { return Params.MonthOutAudit == "1"; }
            set { Params.MonthOutAudit = value ? "1" : "0"; }
        }
    }
}
