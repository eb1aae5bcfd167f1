namespace tordenia.CATone.Web.PropertyManage
{
    public partial class SettlementRateEdit
    {
        protected global::tordenia.CATone.Web.Controls.BreadcrumbNav breadcrumbNav;
    }
}
