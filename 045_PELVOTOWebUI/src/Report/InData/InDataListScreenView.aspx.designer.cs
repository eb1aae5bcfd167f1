namespace PELVOTO.WebUI.Report.InData
{
    public partial class InDataListScreenView
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
