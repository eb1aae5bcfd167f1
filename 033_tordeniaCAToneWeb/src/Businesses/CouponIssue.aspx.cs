/*
 * Exposes the coupon expiry defaults for the issue page, all derived from the park's CouponDay and
 * CouponHour and the current clock.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using tordenia.CATone.Common;
using tordenia.CATone.WSProxy;
using tordenia.CATone.WSModel;
using tordenia.Util;

namespace tordenia.CATone.Web.Businesses
{
    public partial class CouponIssue : BusniessPageBase
    {
        /// <summary>
        /// 是否使用固定过期时间
        /// </summary>
        protected bool AllowUseFixExpirationDate
        {
            // Fixed expiry applies when either the park setting or the business setting enables
            // it.
            get { return AreaParams.AllowUseFixExpirationDate || BusinessSet.AllowUseFixExpirationDate; }
        }


        protected int CouponDay
        {
            get { return AreaParams.CouponDay; }
        }

        protected string TimeNow
        {
            get
            {
                // Date only: at 22:00 with CouponDay 1 and CouponHour 3, the result lands two
                // calendar days ahead because the added hours cross midnight.
                return DateTime.Now.AddDays(AreaParams.CouponDay).AddHours(AreaParams.CouponHour).ToString("yyyy-MM-dd");
            }
        }

        protected int TimeHour
        {
            // Hour after adding CouponHour, wrapping past midnight: 22 plus 3 gives 1.
            get { return DateTime.Now.AddHours(AreaParams.CouponHour).Hour; }
        }

        protected int TimeMinute
        {
            get { return DateTime.Now.Minute; }
        }

        protected int CouponHour
        {
            get { return AreaParams.CouponHour; }
        }



        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
            }
        }


    }
}
