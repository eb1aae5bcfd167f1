/*
 * Sets beginTime and endTime to the whole current day, from 00:00:00 to 23:59:59, as strings on
 * the first request; on postbacks both stay null.
 */
using System;
using System.Web.UI.WebControls;
using TordeNia.CardSystem.Role.WebUI;

namespace PELVOTO.WebUI.Report.Day
{
    public class Default : BasePage
    {
        public string beginTime;
        public string endTime;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                beginTime = DateTime.Now.ToString("yyyy-MM-dd 00:00:00");
                endTime = DateTime.Now.ToString("yyyy-MM-dd 23:59:59");
            }

        }
    }
}
