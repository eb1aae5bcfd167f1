namespace tordenia.CATone.Web.Admin
{
    public partial class Login
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::tordenia.CATone.Web.Controls.Login ucLogin;
    }
}
