/*
 * Fills the monthly report's default range with the whole current month on the first request.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using TordeNia.CardSystem.Role.WebUI;
using TordeNia.CardSystem.Function;

namespace PELVOTO.WebUI.Report.Month
{
    public partial class Default : BasePage
    {
        public string beginTime;
        public string endTime;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                DateTime dt = DateTime.Now;
                DateTime xu = new DateTime(dt.Year, dt.Month, 1);
                // Adding one month to the first day and stepping back one day gives the month's
                // last day, so February ends on the 28th or 29th with no special case.
                DateTime xm = xu.AddMonths(1).AddDays(-1);

                beginTime = xu.ToString("yyyy-MM-dd 00:00:00");
                // The times are fixed text in the format, so the range runs from 00:00:00 on the
                // first day to 23:59:59 on the last. On postback both fields stay unset.
                endTime = xm.ToString("yyyy-MM-dd 23:59:59");
             }
        }
    }
}
