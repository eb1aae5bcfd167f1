namespace PELVOTO.WebUI.Business.ParkCalendar
{
    public partial class Calendar
    {
        protected global::System.Web.UI.ScriptManager ScriptManager1;

        protected global::System.Web.UI.WebControls.Repeater rpt;
    }
}
