/*
 * Gives typed access to string-valued parking settings kept in Params, one integer and several
 * on/off flags, converting text on every read and write, while the Display attributes supply the
 * settings' on-screen labels.
 */
using System.ComponentModel.DataAnnotations;
using System.Security.Principal;
using System.Linq.Expressions;

namespace PELVOTO.Parameters
{
    /// <summary>
    /// 停车参数类
    /// </summary>
	public partial class ParkParameters
    {
        [Display(Name = "储值卡最多允许欠费")]
        public int IOStorageOutRemainLBound
        {
            // int.Parse throws if the stored text is not a whole number within int range, so a
            // stored "-50" reads as -50 but an empty value fails.
            get { return int.Parse(Params.IOStorageOutRemainLBound); }
            set { Params.IOStorageOutRemainLBound = value.ToString(); }
        }

        [Display(Name = "允许交费时编辑折扣信息")]
        public bool AllowEditDiscount
        {
            // Only the exact text "1" counts as enabled; "0", "true", "" or null all read as
            // false.
            get { return Params.AllowEditDiscount == "1"; }
            // Writing always stores "1" or "0", so values read back unchanged.
            set { Params.AllowEditDiscount = value ? "1" : "0"; }
        }

        [Display(Name = "启用充电优惠")]
        public bool EnableChargingDiscount
        {
            get { return Params.EnableChargingDiscount == "1"; }
            set { Params.EnableChargingDiscount = value ? "1" : "0"; }
        }

        [Display(Name = "不查收费表计算停车费用")]
        public bool CalcChargeNoSearchTab
        {
            get { return Params.CalcChargeNoSearchTab == "1"; }
            set { Params.CalcChargeNoSearchTab = value ? "1" : "0"; }
        }


        [Display(Name = "存在手机端移动自助缴费")]
        public bool CheckMobilPay {
            get { return Params.CheckMobilPay == "1"; }
            set { Params.CheckMobilPay = value ? "1" : "0"; }
        }

        [Display(Name = "无人值守时允许在手机端缴费后重新出场")]
        public bool UnmanReCharge {
            get { return Params.UnmanReCharge == "1"; }
            set { Params.UnmanReCharge = value ? "1" : "0"; }
        }
    }
}
