/*
 * Exposes the park's app settings as typed properties over string values held in Params, so reads
 * and writes pass straight through to Params with no caching. Flags are stored as "1" or "0", and
 * the preferential mode as decimal text.
 */
using System.ComponentModel.DataAnnotations;

namespace PELVOTO.Parameters
{
    public partial class ParkParameters
    {
        #region APP配置

        /// <summary>
        ///     是否多次收费
        /// </summary>
        [Display(Name = "是否为多次收费")]
        public bool IsSelfManyTimesCharge
        {
            // Only exactly "1" reads as true; "0", null, empty or any other text reads as false.
            get { return Params.IsSelfManyTimesCharge == "1"; }
            // Writes always store "1" or "0", so a later read returns the same value.
            set { Params.IsSelfManyTimesCharge = value ? "1" : "0"; }
        }

        /// <summary>
        ///     是否收费
        /// </summary>
        [Display(Name = "是否收费")]
        public bool IsSelfCharge
        {
            get { return Params.IsSelfCharge == "1"; }
            set { Params.IsSelfCharge = value ? "1" : "0"; }
        }

        /// <summary>
        ///     免费时长内是否提交
        /// </summary>
        [Display(Name = "免费时长内是否提交数据")]
        public bool AllowSelfSubmitOnFreeDuration
        {
            get { return Params.AllowSelfSubmitOnFreeDuration == "1"; }
            set { Params.AllowSelfSubmitOnFreeDuration = value ? "1" : "0"; }
        }

        /// <summary>
        ///     打印纸抬头
        /// </summary>
        [Display(Name = "打印纸抬头")]
        public string SelfPrintingPaperHead
        {
            // Passes the stored text through unchanged, null included.
            get { return Params.SelfPrintingPaperHead; }
            set { Params.SelfPrintingPaperHead = value; }
        }

        /// <summary>
        ///     月卡缴费优惠模式
        /// </summary>
        [Display(Name = "月卡缴费优惠模式")]
        public int PreferentialType
        {
            // int.Parse turns "2" into 2 but throws on null, empty or non-numeric text.
            get { return int.Parse(Params.PreferentialType); }
            set { Params.PreferentialType = value.ToString(); }
        }
        /// <summary>
        ///     卡押金
        /// </summary>
        [Display(Name = "卡押金")]
        public bool CardForegift
        {
            get { return Params.CardForegift == "1"; }
            set { Params.CardForegift = value ? "1" : "0"; }
        }

        #endregion
    }
}
