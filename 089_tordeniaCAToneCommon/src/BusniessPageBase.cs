/*
 * Base for business-side pages. It resolves the park ID from the "a" query value or from the
 * logged-in business record, and sends the visitor to business login when no valid business is
 * found. It loads area parameters for that park once per page instance. OnInit checks the business
 * first and then runs the shared page setup without requiring a user login.
 */
using System;
using tordenia.CATone.WSModel;

namespace tordenia.CATone.Common
{
    public class BusniessPageBase : PageBase
    {
        private AreaParamsModel _areaParams = null;

        public override int ParkID
        {
            get
            {
                if (!string.IsNullOrEmpty(Request.QueryString["a"]))
                {
                    // int.Parse throws on a non-numeric "a" value, so only digits may be passed
                    // here.
                    return int.Parse(Request.QueryString["a"]);
                }


                var business = BusinessSet;
                return business == null ? UserUtil.GetDefaultAreaID() : business.ParkID;
            }
        }

        protected BusinessSetModel BusinessSet
        {
            get
            {
                var business = UserUtil.GetBusinessInfo();
                // A negative BusinessID counts the same as no business and triggers the login
                // redirect.
                if (business == null || business.BusinessID < 0)
                {
                    AppUtil.RedirectLoginBusiness(true);
                }
                return business;
            }
        }


        protected AreaParamsModel AreaParams
        {
            get
            {
                if (_areaParams == null)
                {
                    // Cached in the field after the first read, so ParkID is evaluated once per
                    // page instance for this purpose.
                    _areaParams = AppUtil.GetAreaFromCache(ParkID);
                }
                return _areaParams;
            }
        }

        protected override void OnInit(EventArgs e)
        {
            var business = BusinessSet;
            if (business == null || business.BusinessID < 0)
            {
                AppUtil.RedirectLoginBusiness(true);
            }

            //扫描车牌要求进入页面不需要登录。通过登录页进入需要登录
            InitPage(e, false);
        }
        
    }
}
