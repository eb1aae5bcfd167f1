namespace PELVOTO.WebUI.Deploy
{
    public partial class Deploy
    {
        protected global::System.Web.UI.WebControls.ContentPlaceHolder head;

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.ContentPlaceHolder Content;
    }
}
