/*
 * Exposes the page's load time and that time plus one day as two public strings.
 */
namespace PELVOTO.WebUI.Business.ParkVisitingBookCar
{
    using System;

    public partial class ParkVisitingBookCarEdit : TordeNia.CardSystem.Role.WebUI.BasePage
    {
        public string StartTime;
        public string EndTime;

        protected void Page_Load(object sender, EventArgs e)
        {
            // One DateTime.Now read feeds both values, so the end is exactly 24 hours after the
            // start, both in 24-hour HH form.
            var d = DateTime.Now;

            this.StartTime = d.ToString("yyyy-MM-dd HH:mm:ss");
            this.EndTime = d.AddDays(1).ToString("yyyy-MM-dd HH:mm:ss");
        }
    }
}
