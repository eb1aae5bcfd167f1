/*
 * Exposes parking settings as typed properties that read and write straight through to the shared
 * SysParams store, so they hold no state of their own. Boolean flags are kept there as the strings
 * "1" and "0".
 */
using System.ComponentModel.DataAnnotations;

namespace PELVOTO.Business.Models
{
	public partial class ParkingSysParam:ParamsBase
	{ 

	    #region 一卡通参数

        /// <summary>
        /// Has no Display attribute, and the value passes to FastpassInLed1Hint unchanged.
        /// </summary>
        public string FastPassLine1DisplayInfo
        {
            get { return SysParams.FastpassInLed1Hint; }
            set { SysParams.FastpassInLed1Hint = value; }
        }




        /// <summary>
        /// Any stored value other than exactly "1", including null or "true", reads as false.
        /// Setting always writes "1" or "0".
        /// </summary>
        [Display(Name = "是否为多次收费")]
        public bool IsSelfManyTimesCharge
        {
            get { return SysParams.IsSelfManyTimesCharge == "1"; }
            set { SysParams.IsSelfManyTimesCharge = value ? "1" : "0"; }
        }


        [Display(Name = "是否收费")]
        public bool IsSelfCharge
        {
            get { return SysParams.IsSelfCharge == "1"; }
            set { SysParams.IsSelfCharge = value ? "1" : "0"; }
        }
        

        [Display(Name = "免费时长内是否提交数据")]
        public bool AllowSelfSubmitOnFreeDuration
        {
            get { return SysParams.AllowSelfSubmitOnFreeDuration == "1"; }
            set { SysParams.AllowSelfSubmitOnFreeDuration = value ? "1" : "0"; }
        }

        [Display(Name = "打印纸抬头")]
        public string SelfPrintingPaperHead
        {
            get { return SysParams.SelfPrintingPaperHead; }
            set { SysParams.SelfPrintingPaperHead = value; }
        }

        #endregion

    }
}
