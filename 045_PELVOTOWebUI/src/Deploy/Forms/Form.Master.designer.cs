namespace PELVOTO.WebUI.Deploy.Forms
{
    public partial class Form
    {
        protected global::System.Web.UI.WebControls.ContentPlaceHolder head;

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.ContentPlaceHolder Content;
    }
}
