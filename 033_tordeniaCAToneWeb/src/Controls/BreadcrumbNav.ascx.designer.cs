namespace tordenia.CATone.Web.Controls
{
    public partial class BreadcrumbNav
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divBreadcrumb;
    }
}
