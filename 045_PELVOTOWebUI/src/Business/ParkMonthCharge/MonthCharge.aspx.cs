/*
 * Monthly charge page whose Page_Load throws an HTTP 401 error when IsAccess denies permission
 * code 11021200, and otherwise does nothing more.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using PELVOTO.BLL;
using PELVOTO.Entity;

namespace PELVOTO.WebUI.Business.ParkMonthCharge
{
    public partial class MonthCharge : TordeNia.CardSystem.Role.WebUI.BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsAccess("11021200"))
            {
                throw new HttpException(401, "没有权限");
            }

        }



       



    }
}
