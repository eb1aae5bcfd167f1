namespace PELVOTO.WebUI.Report.Customization.Day
{
    public partial class OperName
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.HtmlControls.HtmlTextArea HiddenField1;
    }
}
