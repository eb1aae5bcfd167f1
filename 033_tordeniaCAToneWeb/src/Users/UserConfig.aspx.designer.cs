namespace tordenia.CATone.Web.Users
{
    public partial class UserConfig
    {
        protected global::tordenia.CATone.Web.Controls.BreadcrumbNav breadcrumbNav;
    }
}
