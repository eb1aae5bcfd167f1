namespace tordenia.CATone.Web.Users
{
    public partial class UserInfo
    {
        protected global::tordenia.CATone.Web.Controls.TordeniaToolbar ucPageHeader;

        protected global::tordenia.CATone.Web.Controls.TordeniaToolbarMenuItem TordeniaToolbarMenuItem1;

        protected global::tordenia.CATone.Web.Controls.TordeniaToolbarMenuItem TordeniaToolbarMenuItem2;

        protected global::tordenia.CATone.Web.Controls.BreadcrumbNav breadcrumbNav;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divButtons4Admin;
    }
}
