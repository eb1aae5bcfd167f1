namespace PELVOTO.WebUI
{
    public partial class CSReport
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl msg;
    }
}
