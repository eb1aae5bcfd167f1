/*
 * Kiosk edit page whose Page_Load throws an HTTP 401 error when IsAccess denies permission code
 * 11020100, and otherwise does nothing more.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web;
using PELVOTO.BLL;
using PELVOTO.Entity;
using PELVOTO.WebUI.Base;
using PELVOTO.Common;
using System.Linq.Expressions;
using TordeNia.Web.Result;

namespace PELVOTO.WebUI.Business.ParkKiosk
{
    public partial class KioskEdit : TordeNia.CardSystem.Role.WebUI.BasePage
    {


        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsAccess("11020100"))
            {
                throw new HttpException(401, "没有权限");
            }


        }
    }
}
