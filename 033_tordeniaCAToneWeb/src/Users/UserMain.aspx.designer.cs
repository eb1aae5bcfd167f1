namespace tordenia.CATone.Web.Users
{
    public partial class UserMain
    {
        protected global::tordenia.CATone.Web.Controls.TordeniaToolbar ucPageHeader;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divDiscount;

        protected global::System.Web.UI.HtmlControls.HtmlAnchor lnkLogin;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divLogin;

        protected global::System.Web.UI.HtmlControls.HtmlAnchor lnkLogout;
    }
}
