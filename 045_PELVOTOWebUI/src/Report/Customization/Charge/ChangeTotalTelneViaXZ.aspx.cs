/*
 * Gives the page a default one-hour query window that ends at the time of the first, non-postback
 * request, as two "yyyy-MM-dd HH:mm:ss" strings.
 */
using System;
using System.Web.UI;
using PELVOTO.Business;
using TordeNia.Web.BasePages;


namespace PELVOTO.WebUI.Report.Customization.Charge
{
    public class ChangeTotalTelneViaXZ : PageBase
    {
        public string BeginTime;
        public string EndTime;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                // Both bounds come from this single DateTime.Now read, so they are exactly one
                // hour apart.
                var bt = DateTime.Now;
                BeginTime = bt.AddHours(-1).ToString("yyyy-MM-dd HH:mm:ss");
                EndTime = bt.ToString("yyyy-MM-dd HH:mm:ss");
            }
        }
    }
}
