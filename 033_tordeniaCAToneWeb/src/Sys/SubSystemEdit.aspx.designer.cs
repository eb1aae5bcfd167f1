namespace tordenia.CATone.Web.Sys
{
    public partial class SubSystemEdit
    {
        protected global::tordenia.CATone.Web.Controls.BreadcrumbNav breadcrumbNav;
    }
}
