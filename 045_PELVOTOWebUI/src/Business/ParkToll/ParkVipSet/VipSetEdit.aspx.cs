/*
 * Code-behind for the VIP set edit page, built on PageBase; its load handler is empty.
 */
using PELVOTO.WebUI.Base;
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace PELVOTO.WebUI.Business.ParkToll.ParkVipSet
{
    public partial class VipSetEdit : PageBase
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
