/*
 * Page_Load is empty, so this page runs no load code beyond what PageBase does.
 */
using System;
using PELVOTO.WebUI.Base;
using PELVOTO.Parameters;

namespace PELVOTO.WebUI.Business.ParkCoupon
{
    public partial class CouponList : PageBase
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            
        }
    }
}
