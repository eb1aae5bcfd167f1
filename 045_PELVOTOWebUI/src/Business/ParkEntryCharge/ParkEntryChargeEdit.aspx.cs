/*
 * Code-behind for the park entry charge edit page. On each load it fills StartTime and EndTime
 * with a default window that starts at the current time and lasts one day.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using TordeNia.CardSystem.Role.WebUI;

namespace PELVOTO.WebUI.Business.ParkEntryCharge
{
    public partial class ParkEntryChargeEdit : BasePage
    {
        public string StartTime;
        public string EndTime;
        protected void Page_Load(object sender, EventArgs e)
        {
            DateTime date = DateTime.Now;
            StartTime = date.ToString("yyyy-MM-dd HH:mm:ss");
            // Adds one day to the same DateTime, so the end is exactly 24 hours after the start
            // and keeps the same time of day.
            EndTime = date.AddDays(1).ToString("yyyy-MM-dd HH:mm:ss");
        }
    }
}
