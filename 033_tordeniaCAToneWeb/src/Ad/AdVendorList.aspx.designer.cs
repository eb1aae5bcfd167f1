namespace tordenia.CATone.Web.Ad
{
    public partial class AdVendorList
    {
        protected global::tordenia.CATone.Web.Controls.BreadcrumbNav breadcrumbNav;

        protected global::System.Web.UI.WebControls.LinkButton btnSearch;

        protected global::tordenia.CATone.Web.Controls.TordeniaGridView gvAreaList;
    }
}
