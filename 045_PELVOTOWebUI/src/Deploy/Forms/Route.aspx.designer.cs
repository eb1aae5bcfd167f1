namespace PELVOTO.WebUI.Deploy.Forms
{
    public partial class Route
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
