/*
 * Code-behind for the toll download list page; its load handler is empty, so it adds no
 * page-specific logic.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using TordeNia.CardSystem.Role.WebUI;

namespace PELVOTO.WebUI.Business.ParkToll.ParkTollDownload
{
    public partial class TollDownloadList : BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
