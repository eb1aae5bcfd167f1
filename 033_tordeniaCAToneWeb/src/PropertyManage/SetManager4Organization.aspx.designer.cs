namespace tordenia.CATone.Web.PropertyManage
{
    public partial class SetManager4Organization
    {
        protected global::tordenia.CATone.Web.Controls.TordeniaToolbar ucPageHeader;

        protected global::tordenia.CATone.Web.Controls.BreadcrumbNav breadcrumbNav;

        protected global::tordenia.CATone.Web.Controls.OrganizationDropdownList organizationDropdownList;
    }
}
