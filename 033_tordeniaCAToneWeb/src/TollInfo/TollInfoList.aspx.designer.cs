namespace tordenia.CATone.Web.TollInfo
{
    public partial class TollInfoList
    {
        protected global::tordenia.CATone.Web.Controls.BreadcrumbNav breadcrumbNav;

        protected global::System.Web.UI.WebControls.LinkButton btnAddTollInfo;

        protected global::tordenia.CATone.Web.Controls.TordeniaGridView gvTollInfoList;
    }
}
