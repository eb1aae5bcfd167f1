namespace PELVOTO.WebUI.Report.Day
{
    public partial class DailyTotalReportPrint
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
    }
}
