namespace PELVOTO.WebUI.Report.Day
{
    public partial class DailyTotalOutFeePrint
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
    }
}
