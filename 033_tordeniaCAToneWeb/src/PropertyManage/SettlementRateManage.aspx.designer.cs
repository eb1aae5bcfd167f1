namespace tordenia.CATone.Web.PropertyManage
{
    public partial class SettlementRateManage
    {
        protected global::tordenia.CATone.Web.Controls.BreadcrumbNav breadcrumbNav;

        protected global::System.Web.UI.WebControls.TextBox txtAreaName;

        protected global::System.Web.UI.WebControls.LinkButton btnSearch;

        protected global::tordenia.CATone.Web.Controls.TordeniaGridView gvAreaList;
    }
}
