namespace tordenia.CATone.Web.Users
{
    public partial class UserEdit
    {
        protected global::tordenia.CATone.Web.Controls.TordeniaToolbar ucPageHeader;

        protected global::tordenia.CATone.Web.Controls.BreadcrumbNav breadcrumbNav;
    }
}
