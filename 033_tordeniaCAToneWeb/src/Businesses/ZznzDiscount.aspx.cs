/*
 * A business discount page whose only logic is a flag that tells the markup whether a discount may
 * include a free parking period.
 */
using System;
using System.Web.UI.WebControls;
using tordenia.CATone.Common;
using tordenia.CATone.WSModel;
using tordenia.CATone.WSProxy;
using tordenia.Util;


namespace tordenia.CATone.Web.Businesses
{
    public class ZznzDiscount : BusniessPageBase
    {
        /// <summary>
        /// True when either the area parameters or the business settings allow it, so one enabling
        /// source is enough.
        /// </summary>
        protected bool AllowSetFreePeriodOnDiscount
        {
            //判断是否设置优惠券包含免费停放时间，有可能有企业，可能根据企业不同有不同的限制
            get { return AreaParams.AllowSetFreePeriodOnDiscount || BusinessSet.AllowSetFreePeriodOnDiscount; }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                
            }
        }
    }
}
