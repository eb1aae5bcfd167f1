/*
 * Code-behind for a page derived from BasePage whose load handler is empty; none of the imported
 * namespaces are used in the code shown.
 */
using PELVOTO.BLL;
using PELVOTO.Business;
using PELVOTO.Entity;
using PELVOTO.WebUI.Base;
using TordeNia.CardSystem.Role.WebUI;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace PELVOTO.WebUI.Business.ParkInOutParams
{
    /// <summary>
    /// 选择控制器
    /// </summary>
    public partial class SelectControllers : BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
