/*
 * Report page code-behind that, on a first load only, fills public fields with today's full-day
 * time range and the current operator id.
 */
using System;
using System.Web.UI;
using TordeNia.CardSystem.Role.WebUI;

namespace PELVOTO.WebUI.Reports.Analysis
{
    public class Amount: BasePage
    {
        public string beginTime;
        public string endTime;
        public string OperId;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                // Midnight to 23:59:59 of the server's current day, as text; on postbacks these
                // fields stay null.
                beginTime = DateTime.Now.ToString("yyyy-MM-dd 00:00:00");
                endTime = DateTime.Now.ToString("yyyy-MM-dd 23:59:59");
                OperId = Convert.ToString(pageMember.OperID);
            }
        }
    }
}
