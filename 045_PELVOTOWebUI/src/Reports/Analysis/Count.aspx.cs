/*
 * Sets default filter values on first load: today's start and end times, the first and last days
 * of the current month, and the current and next year. GetWeekOfYear gives the page a week number
 * for a date.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using MELTERIA.BLL;
using TordeNia.CardSystem.Role.WebUI;

namespace PELVOTO.WebUI.Reports.Analysis
{
    public class Count : BasePage
    {
        public string beginTime;
        public string endTime;
        public string stDay;
        public string endDay;
        public int stYear;
        public int endYear;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                beginTime = DateTime.Now.ToString("yyyy-MM-dd 00:00:00");
                endTime = DateTime.Now.ToString("yyyy-MM-dd 23:59:59");

                var dt = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
                stDay = dt.ToString("yyyy-MM-dd");
                // The first of next month minus one day is the last day of this month, e.g. the
                // 29th of February in a leap year.
                dt = dt.AddMonths(1).AddDays(-1);
                endDay = dt.ToString("yyyy-MM-dd");

                stYear = DateTime.Now.Year;
                endYear = DateTime.Now.Year + 1;
            }
        }

        protected int GetWeekOfYear(DateTime date)
        {
            System.Globalization.GregorianCalendar gc = new System.Globalization.GregorianCalendar();
            // With the FirstDay rule and Sunday as the start day, week 1 is the week containing 1
            // January, and each Sunday begins a new week.
            return gc.GetWeekOfYear(date, System.Globalization.CalendarWeekRule.FirstDay, DayOfWeek.Sunday);
        }
    }
}
