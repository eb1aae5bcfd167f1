namespace tordenia.CATone.Web.PropertyManage
{
    public partial class AreaEdit
    {
        protected global::tordenia.CATone.Web.Controls.BreadcrumbNav breadcrumbNav;

        protected global::tordenia.CATone.Web.Controls.AreaEdit ucAreaEdit;

        protected global::tordenia.CATone.Web.Controls.BackAreaEdit ucBackAreaEdit;
    }
}
