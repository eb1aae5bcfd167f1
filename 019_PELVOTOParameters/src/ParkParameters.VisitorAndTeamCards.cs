/*
 * Exposes parking parameters, which are stored as strings in Params, as typed bool and int
 * properties, converting on every get and set. It also holds two SQL text templates keyed by a
 * controller number.
 */
using System.ComponentModel.DataAnnotations;

namespace PELVOTO.Parameters
{
    public partial class ParkParameters
    {
        /// <summary>
        /// The {0} placeholder takes the controller number, which ends up inside single quotes when
        /// formatted.
        /// </summary>
        private static readonly string SQL_TEMPLATE_AUDIT_INSERT = "Insert Into Pub_AudioController(ControllerNo) values('{0}');";
        private static readonly string SQL_TEMPLATE_AUDIT_DELETE = "Delete Pub_AudioController WHERE ControllerNo='{0}';";

        /// <summary>
        /// 访客车辆缴过费后再次计费时重新计费
        /// </summary>
        [Display(Name = "访客车辆缴过费后再次计费时重新计费")]
        public bool VisitorRecharge 
        {
            // Only the exact string "1" reads as true; any other stored value, including null,
            // reads as false.
            get { return Params.VisitorRecharge == "1"; }
            set { Params.VisitorRecharge = value ? "1" : "0"; }
        }

        /// <summary>
        /// 团体卡车具备储值卡功能
        /// </summary>
        [Display(Name = "团体卡车具备储值卡功能")]
        public bool TeamHasDeposit 
        {
            get { return Params.TeamHasDeposit == "1"; }
            set { Params.TeamHasDeposit = value ? "1" : "0"; }
        }

        /// <summary>
        /// 时限卡收费免费周期
        /// </summary>
        [Display(Name = "时限卡收费免费周期")]
        public int FreeCycle 
        {
            // int.Parse turns stored text such as "30" into 30, and throws when the text is null
            // or not numeric.
            get { return int.Parse(Params.FreeCycle); }
            set { Params.FreeCycle = value.ToString(); }
        }
    }
}
