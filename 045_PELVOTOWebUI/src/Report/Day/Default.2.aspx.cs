/*
 * On first load, sets beginTime and endTime to today's date with fixed 00:00:00 and 23:59:59
 * times. These fields are set fresh on each request, so on a postback both stay null.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using TordeNia.CardSystem.Role.BLL;
using TordeNia.CardSystem.Role.Entity;
using TordeNia.CardSystem.Role.WebUI;

namespace PELVOTO.WebUI.Report.Day
{
    public partial class Default1 : BasePage
    {
        public string beginTime;
        public string endTime;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                beginTime = DateTime.Now.ToString("yyyy-MM-dd 00:00:00");
                endTime = DateTime.Now.ToString("yyyy-MM-dd 23:59:59");
            }
        }
    }
}
